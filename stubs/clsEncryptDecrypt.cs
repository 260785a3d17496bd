// Stand-in for the TorneRel EncryptCharacter library: the symbol encoding of the market web
// service's protocol, here plain Base64 of the UTF-8 text. Encode is used by the stand-in
// service (Service.cs), Decode by the control.
using System;
using System.Text;

namespace TorneRel.Libraries.EncryptCharacter
{
    public class clsEncryptDecrypt
    {
        public string Encode(string strText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(strText));
        }

        public string Decode(string strText)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(strText));
        }
    }
}
