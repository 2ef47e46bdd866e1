/*
 * Gives the current UTC time as whole seconds since 1970.
 */
using System;

namespace Cyberix.Utils {
	public class DT {
		/// <summary>
		/// UnixTime(1970年からの秒数, UTC)の取得.
		/// </summary>
		public static long UnixTime() {
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}
	}
}
