/*
 * Declares the two actions an enemy controller must provide: Hurt and Die.
 */
namespace  com.garlator.model.enemy
{
    public interface IEnemyController
    {
        void Hurt();
        void Die();
    }
}
