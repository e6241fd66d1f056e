/*
 * Computes a CRC-32 checksum incrementally through a 256-entry lookup table that every instance
 * shares and that the static constructor fills. Each instance keeps only its running value.
 * UpdateByte, Update and WriteBytes each invert that value with Mask, fold bytes through the table
 * one at a time, and invert it back, so data fed in over several calls gives the same result as
 * one call over all of it. GetSize returns the value, ReadBytes packs it into four bytes with the
 * high byte first, and Reset returns to the starting state. ComputeStep exposes a single raw table
 * step with no masking.
 */
namespace VaultInterop{
/// <summary>
/// Each update method uses the same step: the register becomes table[(register ^ byte) &amp; 0xff]
/// ^ (register &gt;&gt; 8), so each byte costs one lookup. Update(data) passes the whole array to
/// WriteBytes, so a null array throws. WriteBytes reads data[offset] through data[offset + count -
/// 1] and throws once that passes the end of the array. A count of zero or less leaves the value
/// unchanged, because the two Mask XORs cancel.
/// </summary>
internal class Crc32:IVaultStream{
/// <summary>XOR mask applied before and after each update.</summary>
internal static uint Mask;
/// <summary>
/// Shared by all instances, so the lookup is built once rather than for each checksum. It is
/// indexed by the low byte of the register XORed with the input byte, which gives 256 entries.
/// </summary>
private static uint[] table;
/// <summary>
/// Holds the finished, post-Mask value between calls rather than the raw register. Reset sets it to
/// 0, so with the default Mask of uint.MaxValue the next update starts from a register of all ones.
/// ReadBytes writes it big-endian, so a value of 0x12345678 becomes the bytes 0x12, 0x34, 0x56,
/// 0x78.
/// </summary>
private uint crc;
/// <summary>
/// Writes the 256 constants into table in index order, so table must already be allocated with room
/// for all of them or the writes throw.
/// </summary>
static void InitTable() {
// Each row below writes sixteen entries, so the sixteen rows fill indexes 0 through 255 exactly.
int index=0;
table[index++]=0u;table[index++]=1996959894u;table[index++]=3993919788u;table[index++]=2567524794u;table[index++]=124634137u;table[index++]=1886057615u;table[index++]=3915621685u;table[index++]=2657392035u;table[index++]=249268274u;table[index++]=2044508324u;table[index++]=3772115230u;table[index++]=2547177864u;table[index++]=162941995u;table[index++]=2125561021u;table[index++]=3887607047u;table[index++]=2428444049u;
table[index++]=498536548u;table[index++]=1789927666u;table[index++]=4089016648u;table[index++]=2227061214u;table[index++]=450548861u;table[index++]=1843258603u;table[index++]=4107580753u;table[index++]=2211677639u;table[index++]=325883990u;table[index++]=1684777152u;table[index++]=4251122042u;table[index++]=2321926636u;table[index++]=335633487u;table[index++]=1661365465u;table[index++]=4195302755u;table[index++]=2366115317u;
table[index++]=997073096u;table[index++]=1281953886u;table[index++]=3579855332u;table[index++]=2724688242u;table[index++]=1006888145u;table[index++]=1258607687u;table[index++]=3524101629u;table[index++]=2768942443u;table[index++]=901097722u;table[index++]=1119000684u;table[index++]=3686517206u;table[index++]=2898065728u;table[index++]=853044451u;table[index++]=1172266101u;table[index++]=3705015759u;table[index++]=2882616665u;
table[index++]=651767980u;table[index++]=1373503546u;table[index++]=3369554304u;table[index++]=3218104598u;table[index++]=565507253u;table[index++]=1454621731u;table[index++]=3485111705u;table[index++]=3099436303u;table[index++]=671266974u;table[index++]=1594198024u;table[index++]=3322730930u;table[index++]=2970347812u;table[index++]=795835527u;table[index++]=1483230225u;table[index++]=3244367275u;table[index++]=3060149565u;
table[index++]=1994146192u;table[index++]=31158534u;table[index++]=2563907772u;table[index++]=4023717930u;table[index++]=1907459465u;table[index++]=112637215u;table[index++]=2680153253u;table[index++]=3904427059u;table[index++]=2013776290u;table[index++]=251722036u;table[index++]=2517215374u;table[index++]=3775830040u;table[index++]=2137656763u;table[index++]=141376813u;table[index++]=2439277719u;table[index++]=3865271297u;
table[index++]=1802195444u;table[index++]=476864866u;table[index++]=2238001368u;table[index++]=4066508878u;table[index++]=1812370925u;table[index++]=453092731u;table[index++]=2181625025u;table[index++]=4111451223u;table[index++]=1706088902u;table[index++]=314042704u;table[index++]=2344532202u;table[index++]=4240017532u;table[index++]=1658658271u;table[index++]=366619977u;table[index++]=2362670323u;table[index++]=4224994405u;
table[index++]=1303535960u;table[index++]=984961486u;table[index++]=2747007092u;table[index++]=3569037538u;table[index++]=1256170817u;table[index++]=1037604311u;table[index++]=2765210733u;table[index++]=3554079995u;table[index++]=1131014506u;table[index++]=879679996u;table[index++]=2909243462u;table[index++]=3663771856u;table[index++]=1141124467u;table[index++]=855842277u;table[index++]=2852801631u;table[index++]=3708648649u;
table[index++]=1342533948u;table[index++]=654459306u;table[index++]=3188396048u;table[index++]=3373015174u;table[index++]=1466479909u;table[index++]=544179635u;table[index++]=3110523913u;table[index++]=3462522015u;table[index++]=1591671054u;table[index++]=702138776u;table[index++]=2966460450u;table[index++]=3352799412u;table[index++]=1504918807u;table[index++]=783551873u;table[index++]=3082640443u;table[index++]=3233442989u;
table[index++]=3988292384u;table[index++]=2596254646u;table[index++]=62317068u;table[index++]=1957810842u;table[index++]=3939845945u;table[index++]=2647816111u;table[index++]=81470997u;table[index++]=1943803523u;table[index++]=3814918930u;table[index++]=2489596804u;table[index++]=225274430u;table[index++]=2053790376u;table[index++]=3826175755u;table[index++]=2466906013u;table[index++]=167816743u;table[index++]=2097651377u;
table[index++]=4027552580u;table[index++]=2265490386u;table[index++]=503444072u;table[index++]=1762050814u;table[index++]=4150417245u;table[index++]=2154129355u;table[index++]=426522225u;table[index++]=1852507879u;table[index++]=4275313526u;table[index++]=2312317920u;table[index++]=282753626u;table[index++]=1742555852u;table[index++]=4189708143u;table[index++]=2394877945u;table[index++]=397917763u;table[index++]=1622183637u;
table[index++]=3604390888u;table[index++]=2714866558u;table[index++]=953729732u;table[index++]=1340076626u;table[index++]=3518719985u;table[index++]=2797360999u;table[index++]=1068828381u;table[index++]=1219638859u;table[index++]=3624741850u;table[index++]=2936675148u;table[index++]=906185462u;table[index++]=1090812512u;table[index++]=3747672003u;table[index++]=2825379669u;table[index++]=829329135u;table[index++]=1181335161u;
table[index++]=3412177804u;table[index++]=3160834842u;table[index++]=628085408u;table[index++]=1382605366u;table[index++]=3423369109u;table[index++]=3138078467u;table[index++]=570562233u;table[index++]=1426400815u;table[index++]=3317316542u;table[index++]=2998733608u;table[index++]=733239954u;table[index++]=1555261956u;table[index++]=3268935591u;table[index++]=3050360625u;table[index++]=752459403u;table[index++]=1541320221u;
table[index++]=2607071920u;table[index++]=3965973030u;table[index++]=1969922972u;table[index++]=40735498u;table[index++]=2617837225u;table[index++]=3943577151u;table[index++]=1913087877u;table[index++]=83908371u;table[index++]=2512341634u;table[index++]=3803740692u;table[index++]=2075208622u;table[index++]=213261112u;table[index++]=2463272603u;table[index++]=3855990285u;table[index++]=2094854071u;table[index++]=198958881u;
table[index++]=2262029012u;table[index++]=4057260610u;table[index++]=1759359992u;table[index++]=534414190u;table[index++]=2176718541u;table[index++]=4139329115u;table[index++]=1873836001u;table[index++]=414664567u;table[index++]=2282248934u;table[index++]=4279200368u;table[index++]=1711684554u;table[index++]=285281116u;table[index++]=2405801727u;table[index++]=4167216745u;table[index++]=1634467795u;table[index++]=376229701u;
table[index++]=2685067896u;table[index++]=3608007406u;table[index++]=1308918612u;table[index++]=956543938u;table[index++]=2808555105u;table[index++]=3495958263u;table[index++]=1231636301u;table[index++]=1047427035u;table[index++]=2932959818u;table[index++]=3654703836u;table[index++]=1088359270u;table[index++]=936918000u;table[index++]=2847714899u;table[index++]=3736837829u;table[index++]=1202900863u;table[index++]=817233897u;
// Last sixteen entries; after this row index is 256 and the table is complete.
table[index++]=3183342108u;table[index++]=3401237130u;table[index++]=1404277552u;table[index++]=615818150u;table[index++]=3134207493u;table[index++]=3453421203u;table[index++]=1423857449u;table[index++]=601450431u;table[index++]=3009837614u;table[index++]=3294710456u;table[index++]=1567103746u;table[index++]=711928724u;table[index++]=3020668471u;table[index++]=3272380065u;table[index++]=1510334235u;table[index++]=755167117u;}
/// <summary>
/// Mask must be set and table allocated before InitTable runs, because InitTable writes into the
/// array and every update reads Mask. The static constructor makes both happen before any member is
/// used.
/// </summary>
static Crc32(){Mask=uint.MaxValue;table=new uint[256];InitTable();}
/// <summary>Initializes a new instance of the CRC32 class.</summary>
public Crc32(){InitTable();}
/// <summary>Gets the CRC value.</summary>
/// <returns>The CRC-value.</returns>
public long GetSize(){return crc;}
/// <summary>Resets the CRC value.</summary>
public void Reset(){crc=0;}
/// <summary>Updates the CRC value with the given value.</summary>
/// <param name="value">The byte value to add.</param>
public void UpdateByte(int value){crc^=Mask;crc=table[(crc^value)&255]^crc>>8;crc^=Mask;}
/// <summary>
/// Performs one raw step on a register the caller holds, without the Mask inversions the instance
/// methods apply. A caller computing a whole checksum must therefore XOR with Mask before the first
/// byte and again after the last. The 0x00ffffff mask keeps only the low 24 bits, and a uint
/// shifted right by eight already has nothing above them.
/// </summary>
public static uint ComputeStep(uint current,byte value){current=table[(current^value)&0xff]^(current>>8)&0x00ffffff;return current;}
/// <summary>Updates the CRC value with a byte array.</summary>
/// <param name="data">byte array.</param>
public void Update(byte[] data){WriteBytes(data,0,data.Length);}
/// <summary>Updates the CRC value with part of a byte array.</summary>
/// <param name="data">byte array.</param>
/// <param name="offset">Offset within array.</param>
/// <param name="count">Number of bytes of the array to examine.</param>
public void WriteBytes(byte[] data,int offset,int count){crc^=Mask;while(--count>=0){crc=table[(crc^data[offset++])&0xff]^(crc>>8)&0x00ffffff;}crc^=Mask;}
/// <summary>Gets the CRC value as an array of 4 bytes.</summary>
/// <returns>The CRC-value as an array of bytes.</returns>
public byte[] ReadBytes(){long value=GetSize();byte[] result=new byte[4];for(int i=0;i<4;i++){result[i]=(byte)((value>>(24-8*i))&0xFF);}return result;}}}
