/*
 * Builds the URL strings the client uses: API endpoints, help and password-reset pages with a
 * language query, and asset paths for item data, bundles, icons and face images. Item paths place
 * files in a subdirectory taken from the product id by SubDirByProductId. Bundles can come from
 * the remote asset host or from files packaged with the app, laid out per platform. Every member
 * is static, and the API base can be changed at runtime.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Cyberix.Utils {
	public class Url {
		private const string ICON_EXTENSION = ".png";
		private const string ASSETS_BASE = "http://assets.game-backend.example/";
		private const string ITEM_RAW = ASSETS_BASE + "item_raw";
		private const string ITEM_BUNDLE = ASSETS_BASE + "item_bundle";
		private const string ITEM_ICON = ASSETS_BASE + "item_icon";
		private const string RELATIVE_ICON = ASSETS_BASE + "relative_icon";
		private const string FACE_IMAGE = ASSETS_BASE + "app/user_face_image";
        private const string HELP = "https://api.game-backend.example/in_app/help";
        private const string PASSWORD_RESET = "https://api.game-backend.example/users/password/new";
        /// <summary>
        /// Unlike the other bases, this is a mutable public static field, and Api() reads it on
        /// every call, so reassigning it redirects all later requests.
        /// </summary>
        public static string API = "https://api.game-backend.example/api/v2";

        public static string helpUrl {
            get { return HELP + LangParam(); }
        }

        public static string passwordResetUrl {
            get { return PASSWORD_RESET + LangParam(); }
        }

        /// <summary>
        /// Example: Api("user") returns API + "/user"; Api() returns API unchanged.
        /// </summary>
        public static string Api(string appendPath = null) {
			if (string.IsNullOrEmpty(appendPath)) {
				return API;
			}
			return API + "/" + appendPath;
		}

		/// <summary>
		/// Itemのデータを取得するUrlを作成する.
		/// 
		/// 前提: productId='huka_01_01_2a2b2c2d2e2f2g_1'で実際のデータは'huka_01'ディレクトリにある.
		/// </summary>
		public static string ItemRaw(string productId) {
			// Example trace: productId "x_y_1" gives ITEM_RAW + "/x_y/x_y_1" (with
			// DirectorySeparatorChar as the separator).
			StringBuilder sb = new StringBuilder(ITEM_RAW);
			sb.Append(Path.DirectorySeparatorChar);
			sb.Append(SubDirByProductId(productId));
			sb.Append(Path.DirectorySeparatorChar);
			sb.Append(productId);
			return sb.ToString();
		}

		/// <summary>
		/// Itemのバンドルを取得するUrlを作成する.
        /// ※クライアント上の設定であるunityVersionを引数にすることでunityVersionに対応したモデルを/
        /// 取得するUrlを生成する.
        /// **ローカルにバンドルをおく形に変更.**
		/// 
		/// 前提: productId='huka_01_01_2a2b2c2d2e2f2g_1'で実際のデータは'huka_01'ディレクトリにある.
		/// </summary>
		public static string ItemBundle(string productId, string unityVersion, bool local) {
            string buffer = ITEM_BUNDLE;
            if (local) {
                // Local bundles on Android are read from inside the application package through a
                // jar:file URL; other platforms use the StreamingAssets folder, with spaces
                // escaped as %20 so the file URL stays valid.
                if (Application.platform == RuntimePlatform.Android) {
                    buffer = string.Format("jar:file://{0}!/assets/Bundles", Application.dataPath);
                } else {
                    buffer = string.Format("file://{0}/Bundles", Application.streamingAssetsPath);
                    buffer = buffer.Replace(" ", "%20");
                }
            }

            // Any platform other than Android, including the editor, gets the "iPhone" folder.
            string os = "iPhone";
            switch (Application.platform) {
                case RuntimePlatform.Android:
                    os = "Android";
                    break;
            }

            StringBuilder sb = new StringBuilder(buffer);
			sb.Append(Path.DirectorySeparatorChar);
            // Local paths omit the Unity version and product subdirectory: local on Android gives
            // ".../assets/Bundles/Android/<id>.unity3d", while remote gives
            // ITEM_BUNDLE/<unityVersion>/<os>/<subdir>/<id>.unity3d.
            if (local) {
                sb.Append(os);
            } else {
                sb.Append(unityVersion);
                sb.Append(Path.DirectorySeparatorChar);
                sb.Append(os);
                sb.Append(Path.DirectorySeparatorChar);
                sb.Append(SubDirByProductId(productId));
            }
            sb.Append(Path.DirectorySeparatorChar);
            sb.Append(productId + ".unity3d");
			return sb.ToString();
		}

		/// <summary>
		/// Itemのアイコンを取得するUrlを作成する.
		/// 
		/// 前提: productId='huka_01_01_2a2b2c2d2e2f2g_1'で実際のデータは'huka_01'ディレクトリにある.
		/// </summary>
		public static string ItemIcon(string productId) {
			StringBuilder sb = new StringBuilder(ITEM_ICON);
			sb.Append(Path.DirectorySeparatorChar);
			sb.Append(SubDirByProductId(productId));
			sb.Append(Path.DirectorySeparatorChar);
			sb.Append(productId);
			sb.Append(ICON_EXTENSION);
			return sb.ToString();
		}

		/// <summary>
		/// RelativeItemのアイコンを取得するUrlを作成する.
		/// </summary>
		public static string RelativeIcon(string bundleIdentifier) {
			StringBuilder sb = new StringBuilder(RELATIVE_ICON);
			sb.Append(Path.DirectorySeparatorChar);
			sb.Append(bundleIdentifier);
			sb.Append(ICON_EXTENSION);
			return sb.ToString();
		}

		/// <summary>
		/// 顔写真を取得するUrlを作成する.
		/// </summary>
		public static string FaceImage(string userUuid) {
            // The value from DT.UnixTime() is appended as a "v" query after the file path.
            string query = string.Format("?v={0}", DT.UnixTime());
			StringBuilder sb = new StringBuilder(FACE_IMAGE);
			sb.Append(Path.DirectorySeparatorChar);
			// userUuid must have at least 8 characters, or Substring throws; e.g. "abcdef12xyz"
			// gives FACE_IMAGE/ab/cd/ef/12/abcdef12xyz?v=....
			sb.Append(userUuid.Substring(0, 2));
			sb.Append(Path.DirectorySeparatorChar);
			sb.Append(userUuid.Substring(2, 2));
			sb.Append(Path.DirectorySeparatorChar);
			sb.Append(userUuid.Substring(4, 2));
			sb.Append(Path.DirectorySeparatorChar);
			sb.Append(userUuid.Substring(6, 2));
			sb.Append(Path.DirectorySeparatorChar);
			sb.Append(userUuid);
            sb.Append(query);
			return sb.ToString();
		}

		/// <summary>
		/// productIdから最接頭辞を取り除いた文字を文字を返す.
        /// 
        /// 例: 'huka_01_02_2a2b2c2d2e2f2g_1' -> 'huka_01'
		/// </summary>
		private static string SubDirByProductId(string productId) {
			// Cuts at the last underscore: "a_b_1" becomes "a_b". An id with no underscore makes
			// LastIndexOf return -1, and Remove(-1) throws ArgumentOutOfRangeException.
			return productId.Remove(productId.LastIndexOf("_"));
		}

        private static string LangParam() {
            return "?lang=" + CyberixApi.GetLang();
        }
	}
}
