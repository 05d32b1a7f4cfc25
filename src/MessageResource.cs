using UnityEngine;

public static class CTRL_CODE
{
	public const int CASTING = 1;
}

/// <summary>
/// Messages by id from Parameter/Message. A control code's marker in a text is its number in braces, e.g. {1}.
/// </summary>
public class MessageResource : Singleton<MessageResource>
{
	public class MessageTab
	{
		public Message[] Messages;

		public class Message
		{
			public int ID;
			public string Text;
		}
	}

	private MessageTab tab_;

	public MessageResource()
	{
		TextAsset text = Resources.Load("Parameter/Message", typeof(TextAsset)) as TextAsset;
		tab_ = Xml.DeserializeObject<MessageTab>(text.text) as MessageTab;
	}

	public string getMessage(int id)
	{
		foreach (MessageTab.Message message in tab_.Messages) {
			if (message.ID == id) {
				return message.Text;
			}
		}
		return string.Empty;
	}

	public bool isCtrlCode(string text, int code)
	{
		return text.Contains("{" + code + "}");
	}

	public string castCtrlCode(string text, int code, string value)
	{
		return text.Replace("{" + code + "}", value);
	}
}
