/*
 * Abstract stream base whose position and length helpers all go through the single abstract Seek.
 * GetPosition seeks zero bytes from the current point, and GetLength seeks to the end and then
 * back to the saved position.
 */
namespace VaultInterop{
internal abstract class VaultStreamBase {
/// <summary>The origin constant.</summary>
public const int Begin=0;
/// <summary>The current constant.</summary>
public const int Current=1;
/// <summary>The end constant.</summary>
public const int End=2;
/// <summary>
/// The access modes reuse the values 0 to 2 of the origin constants. So SetPosition's
/// Seek(position, Read) seeks from Begin, and GetLength's Seek(0, Both) seeks from End.
/// </summary>
public const int Read=0;
public const int Write=1;
public const int Both=2;
public abstract bool CanAccess(int access);
/// <summary>Lets your program set a Length of file.</summary>
public abstract void SetLength(long length);
public abstract int Read2(byte[] buffer, int offset, int count);
public abstract int Write2(byte[] buffer, int offset, int count);
/// <summary>Lets your program set the position in a file.</summary>
public abstract long Seek(long offset, int origin);
public abstract void Flush();
public abstract void Close();
public virtual long GetPosition(){return Seek(0,Current);}
/// <summary>Lets your program set the current position number in a file.</summary>
public virtual void SetPosition(long position) {Seek(position, Read);}
/// <summary>Lets your program get the end position number in a file.</summary>
public virtual long GetLength(){long position=GetPosition();long length=Seek(0,Both);SetPosition(position);return length;}}}
