using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenviNex
{
	/// <summary>
	/// A button drawn from two pictures: ImageButtonDown while it is held or Pressed (the screens
	/// set Pressed from code as the keypad highlight), ImageButtonUp otherwise. A ToggleButton
	/// keeps Pressed between taps, flipping it before Click. It can't be selected, so the focus
	/// stays with its screen and the device's keys reach the screen's OnKeyDown.
	/// </summary>
	public class ImageButton : Control
	{
		public enum ButtonType { Button, ToggleButton }

		private ButtonType m_Type = ButtonType.Button;
		private Image m_ImageButtonUp;
		private Image m_ImageButtonDown;
		private bool m_boolPressed = false;
		protected bool m_boolMouseDown = false;

		public ImageButton()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.Selectable, false);
		}

		public ButtonType Type { get { return m_Type; } set { m_Type = value; } }
		public Image ImageButtonUp { get { return m_ImageButtonUp; } set { m_ImageButtonUp = value; Invalidate(); } }
		public Image ImageButtonDown { get { return m_ImageButtonDown; } set { m_ImageButtonDown = value; Invalidate(); } }
		public bool Pressed { get { return m_boolPressed; } set { m_boolPressed = value; Invalidate(); } }

		/// <summary>The picture for the button's state now.</summary>
		protected virtual Image CurrentImage()
		{
			return (m_boolPressed || m_boolMouseDown) && m_ImageButtonDown != null ? m_ImageButtonDown : m_ImageButtonUp;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Image image = CurrentImage();
			if (image != null)
			{
				e.Graphics.DrawImage(image, ClientRectangle);
			}
			base.OnPaint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			m_boolMouseDown = true;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_boolMouseDown = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnClick(EventArgs e)
		{
			if (m_Type == ButtonType.ToggleButton)
			{
				Pressed = !Pressed;
			}
			base.OnClick(e);
		}
	}

	/// <summary>
	/// An image button with a third picture, ImageButtonPress, shown while it is held.
	/// </summary>
	public class ImageThreeStateButton : ImageButton
	{
		private Image m_ImageButtonPress;

		public Image ImageButtonPress { get { return m_ImageButtonPress; } set { m_ImageButtonPress = value; Invalidate(); } }

		protected override Image CurrentImage()
		{
			return m_boolMouseDown && m_ImageButtonPress != null ? m_ImageButtonPress : base.CurrentImage();
		}
	}

	/// <summary>
	/// A menu button that stays selected: State 1 shows ImageButtonPress, or ImageButtonPressDown
	/// while it is also held or Pressed; State 0 draws as an image button.
	/// </summary>
	public class ImageFourStateButton : ImageThreeStateButton
	{
		private Image m_ImageButtonPressDown;
		private int m_iState = 0;

		public Image ImageButtonPressDown { get { return m_ImageButtonPressDown; } set { m_ImageButtonPressDown = value; Invalidate(); } }
		public int State { get { return m_iState; } set { m_iState = value; Invalidate(); } }

		protected override Image CurrentImage()
		{
			if (m_iState != 1 || ImageButtonPress == null)
			{
				return base.CurrentImage();
			}
			return (Pressed || m_boolMouseDown) && m_ImageButtonPressDown != null ? m_ImageButtonPressDown : ImageButtonPress;
		}
	}

	/// <summary>
	/// An image button with its Text drawn over the picture, cut to MaxLengthOfText characters
	/// when that is set. Caption and Index carry the row's item and place for its Click.
	/// </summary>
	public class ImageLabelButton : ImageButton
	{
		private string m_strCaption = "";
		private int m_iIndex = 0;
		private int m_iMaxLengthOfText = 0;

		public string Caption { get { return m_strCaption; } set { m_strCaption = value; } }
		public int Index { get { return m_iIndex; } set { m_iIndex = value; } }
		public int MaxLengthOfText { get { return m_iMaxLengthOfText; } set { m_iMaxLengthOfText = value; Invalidate(); } }

		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			string text = Text ?? "";
			if (m_iMaxLengthOfText > 0 && text.Length > m_iMaxLengthOfText)
			{
				text = text.Substring(0, m_iMaxLengthOfText);
			}
			using (Brush brush = new SolidBrush(ForeColor))
			using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap })
			{
				e.Graphics.DrawString(text, Font, brush, ClientRectangle, format);
			}
		}
	}
}
