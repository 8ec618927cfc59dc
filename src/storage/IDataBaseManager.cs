/*
 * Declares callbacks for database creation success or failure and for init completion.
 */
namespace com.garlator.storage
{
    public interface IDataBaseManager
    {
        void OnDataBaseCreated();
        void OnDataBaseNotCreated();
        void OnInitCompleted();
    }
}
