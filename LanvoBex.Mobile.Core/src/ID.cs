/*
 * Wraps a long id so that it converts implicitly to and from long and compares by value; IsValid
 * is false only for zero.
 */
namespace LanvoBex.Mobile.Core
{
  public struct ID
  {
    private const int INVALID_ID = 0;

    public ID(long id)
    {
      Id = id;
    }

    public long Id { get; }

    public static bool operator ==(ID left, ID right)
    {
      return left.Id == right.Id;
    }

    public static bool operator !=(ID left, ID right)
    {
      return !(left == right);
    }

    public static implicit operator ID(long id) => new ID(id);

    public static implicit operator long(ID id) => id.Id;


    public bool IsValid => Id != INVALID_ID;
  }
}
