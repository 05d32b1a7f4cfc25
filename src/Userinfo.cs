/// <summary>
/// Plain record of public fields with no behaviour; both strings start null.
/// </summary>
public class Userinfo
{
    public int ID;

    public int type;

    public int mark;

    public string url;

    public string name;
}
