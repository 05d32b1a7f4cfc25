public class WWWWrap
{
	// The base address of the game's image server.
	public static string url_ = "http://localhost/";
}
