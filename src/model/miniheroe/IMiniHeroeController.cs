/*
 * Declares the mini heroe actions Init, Spawn, LevelUp, Attack, Evolve and Revive, plus Die, which
 * takes a flag for showing VFX.
 */
namespace com.garlator.model.miniheroe
{
    public interface IMiniHeroeController
    {
        void Spawn();
        void LevelUp();
        void Attack();
        void Evolve();
        void Die(bool showVFX);
        void Revive();
        void Init();
    } 
}
