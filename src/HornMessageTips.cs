using System.Collections.Generic;
using System.Xml;
using CommonLang.Xml;
using CommonUI.Display.Text;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIAction;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine;
using UnityEngine.UI;

public class HornMessageTips
{
	/// <summary>
	/// One queued horn message, held either as plain strings or as attributed strings. For each
	/// part, Update uses the attributed form when it is non-null and falls back to the plain
	/// string.
	/// </summary>
	internal class HornMessageHelper
	{
		public string name;

		public string tipmsg;

		public AttributedString nameAtt;

		public AttributedString tipmsgAtt;

		internal HornMessageHelper(string name, string tipmsg)
		{
			this.name = name;
			this.tipmsg = tipmsg;
		}

		internal HornMessageHelper(AttributedString nameAtt, AttributedString tipmsgAtt)
		{
			this.nameAtt = nameAtt;
			this.tipmsgAtt = tipmsgAtt;
		}

		internal void Dispose()
		{
			nameAtt = null;
			tipmsgAtt = null;
		}
	}

	private UERoot m_root;

	/// <summary>
	/// True while a message is scrolling. It is cleared by the move-finish callback or the close
	/// button, and only when it is false does Update take the next message.
	/// </summary>
	private bool m_action;

	private HZRichTextPan labatext;

	private HZRichTextPan nametext;

	private UECanvas csv_laba;

	private UECanvas csv_name;

	/// <summary>
	/// First-in, first-out queue: the ShowFloatingTips overloads append, and Update removes index
	/// 0.
	/// </summary>
	private List<HornMessageHelper> mWaitList;

	public HornMessageTips()
	{
		mWaitList = new List<HornMessageHelper>();
		mWaitList.Clear();
		m_root = HudManagerU.CreateHudUIFromFile("xml/tips/chat_laba.gui.xml");
		csv_laba = (m_root.FindChildByEditName("csv_laba", true) as UECanvas);
		// A mask with its graphic hidden clips the scrolling text to the csv_laba rectangle, so
		// text moving outside it is not drawn.
		Mask mask = csv_laba.UnityObject.AddComponent<Mask>();
		mask.showMaskGraphic = false;
		labatext = new HZRichTextPan();
		labatext.Position2D = Vector2.zero;
		labatext.RichTextLayer.UseBitmapFont = true;
		labatext.RichTextLayer.SetEnableMultiline(false);
		labatext.Size2D = csv_laba.Size2D;
		csv_laba.AddChild(labatext);
		csv_name = (m_root.FindChildByEditName("csv_name", true) as UECanvas);
		HZTextButton hZTextButton = m_root.FindChildByEditName("btn_close", true) as HZTextButton;
		// Closing only clears the flag and does not remove the move action, so the next Update may
		// start the next message or hide the root.
		hZTextButton.TouchClick = delegate
		{
			m_action = false;
		};
		nametext = new HZRichTextPan();
		nametext.Position2D = Vector2.zero;
		nametext.RichTextLayer.UseBitmapFont = true;
		nametext.RichTextLayer.SetEnableMultiline(false);
		nametext.Size2D = csv_name.Size2D;
		csv_name.AddChild(nametext);
		m_root.Visible = false;
		XmdsUISystem.Instance.GetUIAlertLayer().AddChild(m_root);
	}

	public void MoveActionCallBack(IActionCompment sender)
	{
		m_action = false;
	}

	/// <summary>
	/// Called every frame. The root stays visible while messages are queued or a scroll is running,
	/// and is hidden once both are done.
	/// </summary>
	public void Update(float deltaTime)
	{
		if (mWaitList != null && mWaitList.Count > 0)
		{
			if (!m_action)
			{
				HornMessageHelper hornMessageHelper = mWaitList[0];
				mWaitList.RemoveAt(0);
				if (hornMessageHelper.nameAtt != null)
				{
					nametext.RichTextLayer.SetString(hornMessageHelper.nameAtt);
				}
				else if (hornMessageHelper.name != null)
				{
					XmlDocument doc = XmlUtil.FromString("<font size= 20>" + hornMessageHelper.name + "</font>");
					nametext.RichTextLayer.SetString(UIFactory.Instance.DecodeAttributedString(doc, null));
				}
				// If both name fields are null, the previous name text stays and its width is
				// reused.
				csv_name.Width = nametext.RichTextLayer.ContentWidth;
				if (hornMessageHelper.tipmsgAtt != null)
				{
					labatext.RichTextLayer.SetString(hornMessageHelper.tipmsgAtt);
				}
				else if (hornMessageHelper.tipmsg != null)
				{
					XmlDocument doc2 = XmlUtil.FromString("<font size= 20>" + hornMessageHelper.tipmsg + "</font>");
					labatext.RichTextLayer.SetString(UIFactory.Instance.DecodeAttributedString(doc2, null));
				}
				// Name and message share 500 units. A name 120 wide gives a message area 380 wide,
				// placed 4 units right of the name.
				csv_laba.Width = 500f - nametext.RichTextLayer.ContentWidth;
				csv_laba.X = csv_name.X + csv_name.Width + 4f;
				// Starts the text one pane width to the right, just outside the visible area.
				labatext.X = labatext.Width;
				m_action = true;
				MoveAction moveAction2 = new MoveAction();
				// The distance travelled is Width + ContentWidth at 0.01 per unit. For example,
				// content 300 and pane 400 give a duration of 7.
				moveAction2.Duration = (labatext.RichTextLayer.ContentWidth + labatext.Width) * 0.01f;
				moveAction2.TargetX = 0f - labatext.RichTextLayer.ContentWidth;
				moveAction2.TargetY = 0f;
				moveAction2.ActionEaseType = EaseType.Linear_InOut;
				// Clearing m_action here lets the next queued message start.
				moveAction2.ActionFinishCallBack = MoveActionCallBack;
				labatext.AddAction(moveAction2);
			}
			m_root.Visible = true;
		}
		else if (m_action)
		{
			m_root.Visible = true;
		}
		else
		{
			m_root.Visible = false;
		}
	}

	/// <summary>
	/// Only queues the message; it appears on a later Update.
	/// </summary>
	public void ShowFloatingTips(string name, string tipmsg)
	{
		HornMessageHelper item = new HornMessageHelper(name, tipmsg);
		mWaitList.Add(item);
	}

	public void ShowFloatingTips(AttributedString nameAtt, AttributedString tipmsgAtt)
	{
		HornMessageHelper item = new HornMessageHelper(nameAtt, tipmsgAtt);
		mWaitList.Add(item);
	}
}
