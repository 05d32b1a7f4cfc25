using UnityEngine;

public class GlobalObjectParam
{
	public enum eObject
	{
		DataTable,
		MapMainUI,
		MapMainUI2,
	}
}

/// <summary>
/// The scene's root; hands out its main objects, set in the scene by eObject index.
/// </summary>
public class GlobalRoot : MonoBehaviour
{
	private static GlobalRoot instance_;
	public GameObject[] objects_ = new GameObject[3];

	public static GlobalRoot Instance {
		get { return instance_; }
	}

	void Awake()
	{
		instance_ = this;
	}

	public GameObject getObject(GlobalObjectParam.eObject obj)
	{
		return objects_[(int)obj];
	}
}
