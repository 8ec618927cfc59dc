/*
 * Declares persistence for MiniHeroeWeaponModel records: load one by integer id, load all as a
 * list, update one, and insert one, which returns an int.
 */
using System.Collections.Generic;
using com.garlator.model.miniheroe;

namespace com.garlator.model.business.dao
{
    public interface IMiniHeroeWeaponDao
    {
        MiniHeroeWeaponModel LoadMiniHeroeWeaponById(int weaponId);
        List< MiniHeroeWeaponModel > LoadAll();
        void Update(MiniHeroeWeaponModel miniHeroeWeaponModel);
        int Insert(MiniHeroeWeaponModel miniHeroeWeaponModel);
    }
}
