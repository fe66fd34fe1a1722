/// <summary>
/// Store links opened by the rate us, more apps and ad buttons of both scenes.
/// </summary>
public class UserPreferences {

	public static string rateUsLink = "https://play.google.com/store/apps/details?id=com.example.rescue.mission";

	public static string moreAppsLink = "https://play.google.com/store/apps/details?id=com.example.more.apps";

	public static string ad1Link = "https://play.google.com/store/apps/details?id=com.example.ad.one";

	public static string ad2Link = "https://play.google.com/store/apps/details?id=com.example.ad.two";

	public static string ad3Link = "https://play.google.com/store/apps/details?id=com.example.ad.three";

	public static string ad4Link = "https://play.google.com/store/apps/details?id=com.example.ad.four";
}
