/*
 * Stand-in for the third-party control iptb.IPTextBox, which no registry serves. Own code,
 * written from its users (013 IPAddressInput, 015 SCLMainForm): a box for one IPv4 address made
 * of four numeric parts of 0-255. Text gives the dotted address, with an empty part left empty
 * (so an empty box gives "..."), and takes one. Digits only; a value above 255 becomes 255; a
 * third digit or a '.' moves to the next part, Backspace at the start of a part to the one before.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iptb
{
    /// <summary>
    /// Edit control for one IPv4 address.
    /// </summary>
    public class IPTextBox : UserControl
    {
        #region Fields

        /// <summary>
        /// The four parts of the address, left to right.
        /// </summary>
        private TextBox[] _parts = new TextBox[4];

        /// <summary>
        /// Width of the gap between two parts, where the dot is drawn.
        /// </summary>
        private const int DOT_WIDTH = 6;

        /// <summary>
        /// Shows ToolTipText over the parts.
        /// </summary>
        private ToolTip _toolTip = new ToolTip();

        private string _toolTipText = String.Empty;

        /// <summary>
        /// True while Text is being set, so that the parts it fills do not move the focus.
        /// </summary>
        private bool _settingText = false;

        #endregion

        #region Constructor

        public IPTextBox()
        {
            this.SuspendLayout();
            this.BackColor = SystemColors.Window;
            this.BorderStyle = BorderStyle.Fixed3D;
            for (int i = 0; i < _parts.Length; i++)
            {
                _parts[i] = new TextBox();
                _parts[i].BorderStyle = BorderStyle.None;
                _parts[i].MaxLength = 3;
                _parts[i].TextAlign = HorizontalAlignment.Center;
                _parts[i].TabIndex = i;
                _parts[i].KeyPress += new KeyPressEventHandler(Part_KeyPress);
                _parts[i].KeyDown += new KeyEventHandler(Part_KeyDown);
                _parts[i].TextChanged += new EventHandler(Part_TextChanged);
                this.Controls.Add(_parts[i]);
            }
            this.Size = new Size(120, 22);
            this.ResumeLayout();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The address as "a.b.c.d"; an empty part stays empty. Setting splits the text at its
        /// dots into the four parts; what is not a number of 0-255 is left out.
        /// </summary>
        public override string Text
        {
            get
            {
                return _parts[0].Text + "." + _parts[1].Text + "." + _parts[2].Text + "." + _parts[3].Text;
            }
            set
            {
                string[] values = (value == null) ? new string[0] : value.Split('.');
                _settingText = true;
                for (int i = 0; i < _parts.Length; i++)
                {
                    int number;
                    if (i < values.Length && values[i].Trim().Length <= 3 && int.TryParse(values[i].Trim(), out number) && number >= 0 && number <= 255)
                    {
                        _parts[i].Text = number.ToString();
                    }
                    else
                    {
                        _parts[i].Text = String.Empty;
                    }
                }
                _settingText = false;
            }
        }

        /// <summary>
        /// Tool tip shown over the address.
        /// </summary>
        public string ToolTipText
        {
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;
                foreach (TextBox part in _parts)
                {
                    _toolTip.SetToolTip(part, value);
                }
            }
        }

        #endregion

        #region Layout

        /// <summary>
        /// Width of one part: the four parts share what the three gaps leave.
        /// </summary>
        private int PartWidth
        {
            get { return Math.Max(1, (this.ClientSize.Width - 3 * DOT_WIDTH) / 4); }
        }

        /// <summary>
        /// Spreads the four parts over the width of the control, with a gap between two parts.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            for (int i = 0; i < _parts.Length; i++)
            {
                _parts[i].Bounds = new Rectangle(i * (PartWidth + DOT_WIDTH), Math.Max(0, (this.ClientSize.Height - _parts[i].Height) / 2), PartWidth, _parts[i].Height);
            }
        }

        /// <summary>
        /// Draws the dots in the gaps between the parts.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 1; i < _parts.Length; i++)
            {
                Rectangle gap = new Rectangle(i * (PartWidth + DOT_WIDTH) - DOT_WIDTH, 0, DOT_WIDTH, this.ClientSize.Height);
                TextRenderer.DrawText(e.Graphics, ".", this.Font, gap, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Puts the focus into the first part of the address, after what it holds.
        /// </summary>
        /// <returns>True when the first part got the focus.</returns>
        public new bool Focus()
        {
            bool focused = _parts[0].Focus();
            _parts[0].Select(_parts[0].Text.Length, 0);
            return focused;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Lets only digits and control keys in; a '.' moves to the next part.
        /// </summary>
        private void Part_KeyPress(object sender, KeyPressEventArgs e)
        {
            int index = Array.IndexOf(_parts, sender);
            if (e.KeyChar == '.')
            {
                e.Handled = true;
                if (index < _parts.Length - 1 && _parts[index].Text.Length > 0)
                {
                    _parts[index + 1].Focus();
                    _parts[index + 1].SelectAll();
                }
            }
            else if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Backspace at the start of a part goes back to the end of the part before.
        /// </summary>
        private void Part_KeyDown(object sender, KeyEventArgs e)
        {
            int index = Array.IndexOf(_parts, sender);
            if (e.KeyCode == Keys.Back && index > 0 && _parts[index].SelectionStart == 0 && _parts[index].SelectionLength == 0)
            {
                e.SuppressKeyPress = true;
                _parts[index - 1].Focus();
                _parts[index - 1].SelectionStart = _parts[index - 1].Text.Length;
            }
        }

        /// <summary>
        /// Keeps the part a number of 0-255 and moves on after its third digit.
        /// </summary>
        private void Part_TextChanged(object sender, EventArgs e)
        {
            TextBox part = (TextBox)sender;
            string digits = String.Empty;
            foreach (char c in part.Text)
            {
                if (c >= '0' && c <= '9')
                {
                    digits += c;
                }
            }
            if (digits.Length > 0 && Int32.Parse(digits) > 255)
            {
                digits = "255";
            }
            if (digits != part.Text)
            {
                // Pasted text with other characters, or a number above the range.
                part.Text = digits;
                return;
            }
            int index = Array.IndexOf(_parts, part);
            if (!_settingText && part.Focused && part.Text.Length == 3 && index < _parts.Length - 1)
            {
                _parts[index + 1].Focus();
                _parts[index + 1].SelectAll();
            }
            OnTextChanged(EventArgs.Empty);
        }

        #endregion
    }
}
