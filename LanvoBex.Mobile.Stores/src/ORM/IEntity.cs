/*
 * Declares the Id key contract that repository entity constraints rely on.
 */
using SQLite;

namespace LanvoBex.Mobile.Stores.ORM
{
    public interface IEntity<TKey>
    {
        [PrimaryKey, AutoIncrement]
        TKey Id { get; set; }
    }
}
