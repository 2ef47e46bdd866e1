/*
 * Hashes a string's UTF-8 bytes with MD5 for CyberixApi's request token.
 */
using System.Text;
using System.Security.Cryptography;

namespace Cyberix.Utils {
	public class Crypto {
		/// <summary>
		/// MD5ハッシュの作成.
		/// </summary>
		public static string Md5(string str) {
			byte[] bytes = Encoding.UTF8.GetBytes(str);
			byte[] hash = new MD5CryptoServiceProvider().ComputeHash(bytes);
			StringBuilder builder = new StringBuilder();
			foreach (byte b in hash) {
				// Each of the 16 hash bytes becomes two lowercase hex digits, giving 32
				// characters.
				builder.Append(b.ToString("x2"));
			}
			return builder.ToString();
		}
	}
}
