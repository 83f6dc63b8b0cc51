// Signs data with a merchant's key file and checks the signature against the merchant's certificate.
// Usage: dotnet run --project example -- <certificate.der> <key file> <password> <data>
using System;
using System.IO;
using System.Text;
using cn.com.brivetor.obdevan;

byte[] cert = File.ReadAllBytes(args[0]);
byte[] keyFile = File.ReadAllBytes(args[1]);
byte[] data = Encoding.UTF8.GetBytes(args[3]);

Console.Write(ReturnValue.getCertID(cert));
byte[] signature = ReturnValue.sign(data, data.Length, keyFile, args[2].ToCharArray());
if (signature == null)
{
	Console.WriteLine("signing failed: wrong password or key file");
	return 1;
}
Console.WriteLine(Encoding.ASCII.GetString(ReturnValue.base64enc(signature)));
Console.WriteLine("verifySign: " + ReturnValue.verifySign(data, data.Length, cert, signature));
return 0;
