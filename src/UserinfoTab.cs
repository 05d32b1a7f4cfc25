/// <summary>
/// Holds an array of Userinfo entries in one public field.
/// </summary>
public class UserinfoTab
{
	public Userinfo[] Userinfos;
}
