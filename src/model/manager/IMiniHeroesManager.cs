/*
 * Declares notifications for a mini heroe, identified by an integer id, being hired, upgraded,
 * evolved, killed or revived, plus one for all of them being hired.
 */
namespace com.garlator.model.manager
{
    public interface IMiniHeroesManager
    {
        void OnMiniHeroeHired(int miniheroeId);
        void OnMiniHeroeUpgraded(int miniheroeId);
        void OnMiniHeroeEvolved(int miniheroeId);
        void OnMiniHeroeKilled(int miniheroeId);
        void OnMiniHeroeRevived(int miniheroeId);
        void OnAllMiniHeroesHired();
    }
}
