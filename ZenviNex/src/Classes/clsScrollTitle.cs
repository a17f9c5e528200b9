using System;

namespace ZenviNex.Classes
{
	/// <summary>
	/// Runs a title longer than its label through the label, one character a call of scrollTitle.
	/// </summary>
	public class clsScrollTitle
	{
		public ImageLabelButton TitleLabel;
		public int MaxLengthOfTitle;
		public bool startScroll;

		private string m_strTitle = "";
		private int m_iPosition = 0;

		public string Title
		{
			get { return m_strTitle; }
			set
			{
				m_strTitle = value ?? "";
				m_iPosition = 0;
			}
		}

		public void scrollTitle(object sender, EventArgs e)
		{
			if (!startScroll || TitleLabel == null || m_strTitle.Length <= MaxLengthOfTitle)
			{
				return;
			}
			string strLoop = m_strTitle + "   " + m_strTitle;
			TitleLabel.Text = strLoop.Substring(m_iPosition, MaxLengthOfTitle);
			m_iPosition = (m_iPosition + 1) % (m_strTitle.Length + 3);
		}
	}
}
