// The SQLite4Unity3d names the game uses (SQLiteConnection, TableQuery, PrimaryKey, AutoIncrement,
// SQLiteOpenFlags, ...) come from the NuGet package sqlite-net-pcl, namespace SQLite.
global using SQLite;
