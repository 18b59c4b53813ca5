// Stand-in for the more-games web view: no view is ever showing here.
public class WebViewTest
{
	public static bool ismoreGamesShowing;
}
