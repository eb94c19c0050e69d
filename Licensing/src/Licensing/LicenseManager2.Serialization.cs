/*
 * Builds the binary form of the license state as one byte array. SerializeAssemblyRef makes two
 * passes over the same flags. The first decides which optional sections are present, pre-encodes
 * the variable-length ones and totals their sizes in m. The second copies each section into an
 * array of exactly that size. The uint flag word leads the output and tells which sections follow,
 * while the trailing History, Checksum and Label sections are chosen by copiedFlagsB instead; when
 * Encrypted is set without PublicData, the method calls itself on a reduced flag set to build the
 * encrypted block.
 */
using System;

namespace Licensing
{
public partial class LicenseManager2
{
/// <summary>
/// Besides returning the bytes, the method rewrites flags (ErrorMark, MemoryError), assemblyParts
/// and, when it was null, secretKey. m starts at 4 for the flag word, and the size each section
/// adds here must equal the bytes the second pass writes for it, or CopyTo runs past the end of the
/// array or leaves unused zero bytes at its end.
/// </summary>
internal byte[] SerializeAssemblyRef()
{
// e keeps the length-prefixed serial code between the sizing pass and the copying pass.
byte[] e = null;
// 序列化契约头
int m = 4;
// 序列化契约公司名称部分
if ((flags & AccessFlags.Company) != 0) {
// 序列化契约公司名称
flags = flags | AccessFlags.Company;
// The Company section is 4 bytes, filled from copiedFlagsC in the second pass.
m += 4;
}
// 序列化加密状态部分
if ((flags & AccessFlags.Encrypted) != 0 && (flags & AccessFlags.PublicData) == 0) {
// 从加密数据序列化为未加密状态
AccessFlags n = flags;
// n keeps the current flags. The two masks clear CanRead and then Encrypted, and CanWrite is set,
// so the nested call below sees Encrypted off and does not re-enter this branch; that is what ends
// the recursion.
flags = flags & (AccessFlags.Company | AccessFlags.CanWrite | AccessFlags.Encrypted | AccessFlags.Created | AccessFlags.Modified | AccessFlags.ExtraData | AccessFlags.SerialCode | AccessFlags.PassLimit | AccessFlags.ClockLimit | AccessFlags.RewriteLimit | AccessFlags.LevelLimit | AccessFlags.CanDelete | AccessFlags.Debug | AccessFlags.TimerLimit | AccessFlags.AttemptLimit | AccessFlags.ModuleLimit | AccessFlags.CanExecute | AccessFlags.CanAudit | AccessFlags.AssemblyRef | AccessFlags.Reserved | AccessFlags.Archived | AccessFlags.MachineId | AccessFlags.Source | AccessFlags.AllowWrite | AccessFlags.ClockCheck | AccessFlags.Signature | AccessFlags.PublicData | AccessFlags.Verified | AccessFlags.RemainingTime | AccessFlags.ErrorMark | AccessFlags.MemoryError);
flags = flags & (AccessFlags.Company | AccessFlags.CanRead | AccessFlags.CanWrite | AccessFlags.Created | AccessFlags.Modified | AccessFlags.ExtraData | AccessFlags.SerialCode | AccessFlags.PassLimit | AccessFlags.ClockLimit | AccessFlags.RewriteLimit | AccessFlags.LevelLimit | AccessFlags.CanDelete | AccessFlags.Debug | AccessFlags.TimerLimit | AccessFlags.AttemptLimit | AccessFlags.ModuleLimit | AccessFlags.CanExecute | AccessFlags.CanAudit | AccessFlags.AssemblyRef | AccessFlags.Reserved | AccessFlags.Archived | AccessFlags.MachineId | AccessFlags.Source | AccessFlags.AllowWrite | AccessFlags.ClockCheck | AccessFlags.Signature | AccessFlags.PublicData | AccessFlags.Verified | AccessFlags.RemainingTime | AccessFlags.ErrorMark | AccessFlags.MemoryError);
flags = flags | AccessFlags.CanWrite;
// 将加密数据序列化
if (secretKey == null) {
// The nested call serializes the other sections under the reduced flags, and its output is
// encrypted with KeySalt into secretKey. A secretKey that already exists is reused unchanged, so
// it carries the field values from when it was first built.
byte[] o = SerializeAssemblyRef();
secretKey = BinaryConverter.Encrypt(KeySalt, o);
}
// Restores the saved flags with Encrypted on; the ErrorMark and MemoryError bits the nested call
// changed are worked out again further down.
flags = n | AccessFlags.Encrypted;
m += secretKey.Length;
}
// 序列化契约创建时间
if ((flags & AccessFlags.Created) != 0) {
flags = flags | AccessFlags.Created;
// Each timestamp section is the 8-byte long produced by ToFileTime.
m += 8;
}
// 序列化契约修改时间
if ((flags & AccessFlags.Modified) != 0) {
flags = flags | AccessFlags.Modified;
m += 8;
}
// 序列化契约附加数据
if ((flags & AccessFlags.ExtraData) != 0) {
flags = flags | AccessFlags.ExtraData;
// Extra data is a 2-byte length followed by the bytes, so 10 bytes of extraData add 12.
m += extraData.Length+2;
}
// 序列化序列码
if ((flags & AccessFlags.SerialCode) != 0) {
flags = flags | AccessFlags.SerialCode;
// The text is encoded as UTF-8 behind a ushort length in machine byte order. For example, "Pro"
// gives 3 bytes and a 5-byte e that starts 03 00 on a little-endian machine. A text over 65535
// bytes gets a prefix that wraps modulo 65536, while all of its bytes are still copied.
byte[] p = System.Text.Encoding.UTF8.GetBytes(ProductEdition);
byte[] q = System.BitConverter.GetBytes((ushort)p.Length);
e = new byte[p.Length + 2];
q.CopyTo(e, 0);
p.CopyTo(e, 2);
m += e.Length;
}
// 序列化通行限制数
if ((flags & AccessFlags.PassLimit) != 0) {
flags = flags | AccessFlags.PassLimit;
// Each limit counts 2 bytes here and the second pass advances by 2 after GetBytes, so the limit
// fields must stay 16-bit for the layout to hold.
m += 2;
}
// 序列化计算机重写限制数
if ((flags & AccessFlags.RewriteLimit) != 0) {
flags = flags | AccessFlags.RewriteLimit;
m += 2;
}
// 序列化CPU时钟限制数
if ((flags & AccessFlags.ClockLimit) != 0) {
flags = flags | AccessFlags.ClockLimit;
m += 2;
}
// 序列化通视限制数
if ((flags & AccessFlags.LevelLimit) != 0) {
flags = flags | AccessFlags.LevelLimit;
m += 2;
}
// 序列化调试标识
if ((flags & AccessFlags.Debug) != 0) {
flags = flags | AccessFlags.Debug;
m += 1;
}
// 序列化计时限制数
if ((flags & AccessFlags.TimerLimit) != 0) {
flags = flags | AccessFlags.TimerLimit;
m += 2;
}
// 序列化环境条件限制数
if ((flags & AccessFlags.AttemptLimit) != 0) {
flags = flags | AccessFlags.AttemptLimit;
m += 2;
}
// 序列化模块限制数
if ((flags & AccessFlags.ModuleLimit) != 0) {
flags = flags | AccessFlags.ModuleLimit;
m += 2;
}
byte[] r = null;
// 序列化限定模块名
if ((flags & AccessFlags.AssemblyRef) != 0) {
flags = flags | AccessFlags.AssemblyRef;
// assemblyParts is rebuilt from assemblyIdentity on every call; with a null assemblyIdentity it
// stays None and the section is one zero byte.
assemblyParts = AssemblyNameParts.None;
if (assemblyIdentity != null) {
if (!Helpers.IsNullOrEmpty(assemblyIdentity.Name)) {
assemblyParts = assemblyParts | AssemblyNameParts.Name;
}
// A version component is recorded only when it lies in 0 to Int32.MaxValue minus 1. For example,
// version 1.2 with Build and Revision at -1 yields Name, Major and Minor.
if (assemblyIdentity.Version.Major < Int32.MaxValue) {
if (assemblyIdentity.Version.Major >= 0) {
assemblyParts = assemblyParts | AssemblyNameParts.Major;
}
}
if (assemblyIdentity.Version.Minor < Int32.MaxValue) {
if (assemblyIdentity.Version.Minor >= 0) {
assemblyParts = assemblyParts | AssemblyNameParts.Minor;
}
}
if (assemblyIdentity.Version.Build < Int32.MaxValue) {
if (assemblyIdentity.Version.Build >= 0) {
assemblyParts = assemblyParts | AssemblyNameParts.Build;
}
}
if (assemblyIdentity.Version.Revision < Int32.MaxValue) {
if (assemblyIdentity.Version.Revision >= 0) {
assemblyParts = assemblyParts | AssemblyNameParts.Revision;
}
}
if (!Helpers.IsNullOrEmpty(assemblyIdentity.GetPublicKeyToken())) {
assemblyParts = assemblyParts | AssemblyNameParts.PublicKeyToken;
}
}
System.IO.MemoryStream s = new System.IO.MemoryStream();
// The writer emits the parts byte, then Name as a length-prefixed UTF-8 string, then each chosen
// component as a 4-byte Int32, in the order the bits are tested.
System.IO.BinaryWriter t = new System.IO.BinaryWriter(s, System.Text.Encoding.UTF8);
t.Write((byte)assemblyParts);
if ((assemblyParts & AssemblyNameParts.Name) != 0) {
t.Write(assemblyIdentity.Name);
}
if ((assemblyParts & AssemblyNameParts.Major) != 0) {
t.Write(assemblyIdentity.Version.Major);
}
if ((assemblyParts & AssemblyNameParts.Minor) != 0) {
t.Write(assemblyIdentity.Version.Minor);
}
if ((assemblyParts & AssemblyNameParts.Build) != 0) {
t.Write(assemblyIdentity.Version.Build);
}
if ((assemblyParts & AssemblyNameParts.Revision) != 0) {
t.Write(assemblyIdentity.Version.Revision);
}
if ((assemblyParts & AssemblyNameParts.PublicKeyToken) != 0) {
byte[] u = assemblyIdentity.GetPublicKeyToken();
if (u == null) {
u = new byte[0];
}
// The token bytes are written raw with no length prefix, so the section does not mark where they
// end.
t.Write(u);
}
r = s.ToArray();
m += r.Length;
t.Close();
}
byte[] v = null;
// 序列化计算机标识
if ((flags & AccessFlags.MachineId) != 0) {
flags = flags | AccessFlags.MachineId;
// The machine identifier uses the same ushort length prefix as the serial code.
byte[] w = System.Text.Encoding.UTF8.GetBytes(SecretValue);
byte[] x = System.BitConverter.GetBytes((ushort)w.Length);
v = new byte[w.Length + 2];
x.CopyTo(v, 0);
w.CopyTo(v, 2);
m += v.Length;
}
// 序列化契约来源
if ((flags & AccessFlags.Source) != 0) {
flags = flags | AccessFlags.Source;
// Source has a one-byte length prefix, so a copiedNameSource longer than 255 bytes gets a prefix
// that wraps.
m += copiedNameSource.Length + 1;
}
// 序列化契约认证签名值
if ((flags & AccessFlags.Signature) != 0) {
flags = flags | AccessFlags.Signature;
// The signature is 8 bytes holding the Ticks of signatureStamp, not a file time.
m += 8;
}
byte[] y = null;
// 序列化契约公开数据
if ((flags & AccessFlags.PublicData) != 0) {
flags = flags | AccessFlags.PublicData;
byte[] z = System.Text.Encoding.UTF8.GetBytes(textValue);
byte[] aa = System.BitConverter.GetBytes((ushort)z.Length);
y = new byte[z.Length + 2];
aa.CopyTo(y, 0);
z.CopyTo(y, 2);
m += y.Length;
}
// 序列化剩余时长数
if ((flags & AccessFlags.RemainingTime) != 0) {
flags = flags | AccessFlags.RemainingTime;
m += 4;
}
// 序列化契约错误标记
if ((int)copiedFlagsA != 0) {
// ErrorMark is set when copiedFlagsA is nonzero and cleared otherwise by the mask below, which
// drops only that bit. MemoryError follows copiedFlagsB the same way, so the header matches the
// marker bytes that are written.
flags = flags | AccessFlags.ErrorMark;
m += 1;
} else {
flags = flags & (AccessFlags.Company | AccessFlags.CanRead | AccessFlags.CanWrite | AccessFlags.Encrypted | AccessFlags.Created | AccessFlags.Modified | AccessFlags.ExtraData | AccessFlags.SerialCode | AccessFlags.PassLimit | AccessFlags.ClockLimit | AccessFlags.RewriteLimit | AccessFlags.LevelLimit | AccessFlags.CanDelete | AccessFlags.Debug | AccessFlags.TimerLimit | AccessFlags.AttemptLimit | AccessFlags.ModuleLimit | AccessFlags.CanExecute | AccessFlags.CanAudit | AccessFlags.AssemblyRef | AccessFlags.Reserved | AccessFlags.Archived | AccessFlags.MachineId | AccessFlags.Source | AccessFlags.AllowWrite | AccessFlags.ClockCheck | AccessFlags.Signature | AccessFlags.PublicData | AccessFlags.Verified | AccessFlags.RemainingTime | AccessFlags.MemoryError);
}
// 序列化内存错误标记
if ((int)copiedFlagsB != 0) {
flags = flags | AccessFlags.MemoryError;
m += 1;
} else {
flags = flags & (AccessFlags.Company | AccessFlags.CanRead | AccessFlags.CanWrite | AccessFlags.Encrypted | AccessFlags.Created | AccessFlags.Modified | AccessFlags.ExtraData | AccessFlags.SerialCode | AccessFlags.PassLimit | AccessFlags.ClockLimit | AccessFlags.RewriteLimit | AccessFlags.LevelLimit | AccessFlags.CanDelete | AccessFlags.Debug | AccessFlags.TimerLimit | AccessFlags.AttemptLimit | AccessFlags.ModuleLimit | AccessFlags.CanExecute | AccessFlags.CanAudit | AccessFlags.AssemblyRef | AccessFlags.Reserved | AccessFlags.Archived | AccessFlags.MachineId | AccessFlags.Source | AccessFlags.AllowWrite | AccessFlags.ClockCheck | AccessFlags.Signature | AccessFlags.PublicData | AccessFlags.Verified | AccessFlags.RemainingTime | AccessFlags.ErrorMark);
}
// 序列化历史记录组
if ((copiedFlagsB & SettingFlags.History) != 0) {
// History, Checksum and Label have no bit of their own in the header; they come after the
// MemoryError byte, which holds copiedFlagsB.
m += 8;
}
// 序列化校验码
if ((copiedFlagsB & SettingFlags.Checksum) != 0) {
// The checksum is a 2-byte length followed by its bytes.
m += checksum.Length + 2;
}
byte[] ab = null;
// 序列化内存开关名
if ((copiedFlagsB & SettingFlags.Label) != 0) {
byte[] ac = System.Text.Encoding.UTF8.GetBytes(LabelValue);
byte[] ad = System.BitConverter.GetBytes((ushort)ac.Length);
ab = new byte[ac.Length + 2];
ad.CopyTo(ab, 0);
ac.CopyTo(ab, 2);
m += ab.Length;
}
// 合并数据块
byte[] ae = new byte[m];
// The copying pass runs in a different order from the sizing pass (limits before the serial code,
// ClockLimit before RewriteLimit), and this order fixes the byte layout; only the totals of the
// two passes must agree.
int af = 0;
// The header holds the final flags, with Encrypted restored and the marker bits already settled.
byte[] ag = System.BitConverter.GetBytes((uint)flags);
ag.CopyTo(ae, af);
af += 4;
// 合并契约公司名称
if ((flags & AccessFlags.Company) != 0) {
ag = System.BitConverter.GetBytes((int)copiedFlagsC);
ag.CopyTo(ae, af);
af += 4;
}
// 合并契约创建时间
if ((flags & AccessFlags.Created) != 0) {
// ToFileTime converts to UTC file time and throws for times before 1601.
ag = System.BitConverter.GetBytes(createdTime.ToFileTime());
ag.CopyTo(ae, af);
af += 8;
}
// 合并契约修改时间
if ((flags & AccessFlags.Modified) != 0) {
ag = System.BitConverter.GetBytes(modifiedTime.ToFileTime());
ag.CopyTo(ae, af);
af += 8;
}
// 合并契约附加数据
if ((flags & AccessFlags.ExtraData) != 0) {
ag = System.BitConverter.GetBytes((short)extraData.Length);
ag.CopyTo(ae, af);
af += 2;
extraData.CopyTo(ae, af);
af += extraData.Length;
}
// 合并通行限制数
if ((flags & AccessFlags.PassLimit) != 0) {
ag = System.BitConverter.GetBytes(passLimit);
ag.CopyTo(ae, af);
af += 2;
}
// 合并CPU时钟限制数
if ((flags & AccessFlags.ClockLimit) != 0) {
ag = System.BitConverter.GetBytes(clockLimit);
ag.CopyTo(ae, af);
af += 2;
}
// 合并计算机重写限制数
if ((flags & AccessFlags.RewriteLimit) != 0) {
ag = System.BitConverter.GetBytes(rewriteLimit);
ag.CopyTo(ae, af);
af += 2;
}
// 合并通视限制数
if ((flags & AccessFlags.LevelLimit) != 0) {
ag = System.BitConverter.GetBytes(level);
ag.CopyTo(ae, af);
af += 2;
}
// 合并调试标识
if ((flags & AccessFlags.Debug) != 0) {
ae[af] = (byte)debugMode;
af++;
}
// 合并计时限制数
if ((flags & AccessFlags.TimerLimit) != 0) {
ag = System.BitConverter.GetBytes(timerLimit);
ag.CopyTo(ae, af);
af += 2;
}
// 合并环境条件限制数
if ((flags & AccessFlags.AttemptLimit) != 0) {
ag = System.BitConverter.GetBytes(AttemptLimit);
ag.CopyTo(ae, af);
af += 2;
}
// 合并模块限制数
if ((flags & AccessFlags.ModuleLimit) != 0) {
ag = System.BitConverter.GetBytes(moduleLimit);
ag.CopyTo(ae, af);
af += 2;
}
// 合并序列码
if ((flags & AccessFlags.SerialCode) != 0) {
e.CopyTo(ae, af);
af += e.Length;
}
// 合并加密数据
if ((flags & AccessFlags.Encrypted) != 0 && secretKey != null && secretKey.Length > 0) {
secretKey.CopyTo(ae, af);
af += secretKey.Length;
}
// 合并限定模块名
if ((flags & AccessFlags.AssemblyRef) != 0) {
r.CopyTo(ae, af);
af += r.Length;
}
// 合并计算机标识
if ((flags & AccessFlags.MachineId) != 0) {
v.CopyTo(ae, af);
af += v.Length;
}
// 合并契约来源
if ((flags & AccessFlags.Source) != 0) {
ae[af] = (byte)copiedNameSource.Length;
af++;
copiedNameSource.CopyTo(ae, af);
af += copiedNameSource.Length;
}
// 合并契约认证签名值
if ((flags & AccessFlags.Signature) != 0) {
ag = System.BitConverter.GetBytes(signatureStamp.Ticks);
ag.CopyTo(ae, af);
af += 8;
}
// 合并契约公开数据
if ((flags & AccessFlags.PublicData) != 0) {
y.CopyTo(ae, af);
af += y.Length;
}
// 合并剩余时长数
if ((flags & AccessFlags.RemainingTime) != 0) {
ag = System.BitConverter.GetBytes(remainingTime);
ag.CopyTo(ae, af);
af += 4;
}
// 合并契约错误标记
if ((flags & AccessFlags.ErrorMark) != 0) {
// Each marker is stored as the low byte of its value.
ae[af] = (byte)copiedFlagsA;
af++;
}
// 合并内存错误标记
if ((flags & AccessFlags.MemoryError) != 0) {
ae[af] = (byte)copiedFlagsB;
af++;
}
// 合并历史记录组
if ((copiedFlagsB & SettingFlags.History) != 0) {
// The history section is historyTime as an 8-byte file time.
ag = System.BitConverter.GetBytes(historyTime.ToFileTime());
ag.CopyTo(ae, af);
af += 8;
}
// 合并校验码
if ((copiedFlagsB & SettingFlags.Checksum) != 0) {
ag = System.BitConverter.GetBytes((short)checksum.Length);
ag.CopyTo(ae, af);
af += 2;
checksum.CopyTo(ae, af);
af += checksum.Length;
}
// 合并内存开关名
if ((copiedFlagsB & SettingFlags.Label) != 0) {
ab.CopyTo(ae, af);
af += ab.Length;
}
// af equals m here when each section's written size matched its counted size.
return ae;
}
}
}
