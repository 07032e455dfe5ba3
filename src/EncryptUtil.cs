/*
 * Turns a password into Base64 text using Triple DES in ECB mode with PKCS7 padding under a fixed
 * key, so the same input always gives the same output.
 */
namespace Zaltetec.Monitoring.Utility
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// 密码加密：3DES（固定密钥，ECB），输出 Base64 文本，同一明文总得同一密文
    /// </summary>
    public static class EncryptUtil
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("Zaltetec.Monitoring.Key!");

        public static string Encrypt(string text)
        {
            using (TripleDES des = TripleDES.Create())
            {
                des.Key = Key;
                // A null password is encrypted as the empty string, which yields one full padding
                // block.
                byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                return Convert.ToBase64String(des.EncryptEcb(data, PaddingMode.PKCS7));
            }
        }
    }
}
