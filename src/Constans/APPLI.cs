/*
 * Groups the app's constant strings: two base URLs, a version code, two query-string parameters
 * and a package name.
 */
namespace Constans {
	public class APPLI { 
		public const string BASEURL = "http://apps.example/catroom/";
		public const string ESCAPEURL = "http://apps.example/ap_bana/escape_bana_a.php?";
		public const string VERSION = "100";
		public const string OS = "os=android";
		public const string AID = "aid=YOUR_APP_ID";
		public const string PACKAGE = "com.example.catroom";
	}
}
