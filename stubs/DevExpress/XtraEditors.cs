// Stand-in for the DevExpress XtraEditors controls that the contacts client uses, which no
// registry serves: each is built on the matching Windows Forms control and holds only the
// members that the client calls.
namespace DevExpress.XtraEditors
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;

    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Vertical
    }

    public class XtraForm : Form
    {
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl()
        {
            this.AutoScroll = true;
        }
    }

    public class SplitterControl : Splitter
    {
    }

    public class SimpleButton : Button
    {
        private readonly System.Windows.Forms.ToolTip _toolTip = new System.Windows.Forms.ToolTip();

        public string ToolTip
        {
            get { return _toolTip.GetToolTip(this); }
            set { _toolTip.SetToolTip(this, value); }
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Binds the list again even when the same list is set, so the box shows its current
        /// items.
        /// </summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                base.DataSource = null;
                base.DataSource = value;
            }
        }

        /// <summary>
        /// An index past the last item selects the last item.
        /// </summary>
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { base.SelectedIndex = Math.Min(value, this.Items.Count - 1); }
        }
    }

    public class TextEdit : TextBox
    {
        private string _oldText = string.Empty;

        public TextEdit()
        {
            this.Properties = new EditorProperties(this);
        }

        /// <summary>
        /// Raised after the text has already changed, with no way to cancel it; DevExpress raises
        /// it before the edit value changes and lets the handler cancel the change.
        /// </summary>
        public event ChangingEventHandler EditValueChanging;

        public EditorProperties Properties { get; private set; }

        /// <summary>
        /// Enter moves the focus to the next control.
        /// </summary>
        public bool EnterMoveNextControl { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            if (this.EditValueChanging != null)
            {
                this.EditValueChanging(this, new ChangingEventArgs(_oldText, this.Text));
            }
            _oldText = this.Text;
            base.OnTextChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (this.EnterMoveNextControl && e.KeyCode == Keys.Enter && this.FindForm() != null)
            {
                this.FindForm().SelectNextControl(this, true, true, true, true);
                e.Handled = true;
            }
        }
    }

    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Properties = new EditorProperties(this);
        }

        public EditorProperties Properties { get; private set; }

        public object EditValue
        {
            get { return this.Image; }
            // Only an Image is kept; any other value, such as the byte array that DevExpress's
            // PictureEdit also accepts, clears the picture.
            set { this.Image = value as Image; }
        }
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            this.AutoSize = true;
            this.Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>
        /// Default sizes the label to its text, None keeps the size set, and Vertical keeps the
        /// width and fits the height to the wrapped text.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set
            {
                _autoSizeMode = value;
                this.AutoSize = value == LabelAutoSizeMode.Default;
                this.FitHeight();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.FitHeight();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.FitHeight();
        }

        private void FitHeight()
        {
            if (_autoSizeMode == LabelAutoSizeMode.Vertical)
            {
                this.Height = TextRenderer.MeasureText(this.Text, this.Font, new Size(this.Width, 0), TextFormatFlags.WordBreak).Height;
            }
        }
    }

    /// <summary>
    /// The editor settings that the designer sets on a TextEdit or PictureEdit.
    /// </summary>
    public class EditorProperties : ISupportInitialize
    {
        private readonly Control _owner;
        private BorderStyles _borderStyle = BorderStyles.Default;

        public EditorProperties(Control owner)
        {
            _owner = owner;
            this.Appearance = new AppearanceObject(owner);
        }

        public AppearanceObject Appearance { get; private set; }

        public BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                PictureBox picture = _owner as PictureBox;
                if (picture != null)
                {
                    picture.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Font, picture and back colour of a control, each applied to it when its option allows.
    /// </summary>
    public class AppearanceObject
    {
        private readonly Control _owner;
        private Font _font;
        private Image _image;
        private ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;
        private Color _backColor = Color.Empty;

        public AppearanceObject(Control owner)
        {
            _owner = owner;
            this.Options = new AppearanceOptions(this);
        }

        public AppearanceOptions Options { get; private set; }

        public Font Font
        {
            get { return _font; }
            set { _font = value; this.Apply(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; this.Apply(); }
        }

        public ContentAlignment ImageAlign
        {
            get { return _imageAlign; }
            set { _imageAlign = value; this.Apply(); }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; this.Apply(); }
        }

        internal void Apply()
        {
            if (this.Options.UseFont && _font != null)
            {
                _owner.Font = _font;
            }
            if (this.Options.UseBackColor)
            {
                _owner.BackColor = _backColor;
            }
            Label label = _owner as Label;
            if (label != null)
            {
                label.Image = _image;
                label.ImageAlign = _imageAlign;
            }
        }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject _appearance;
        private bool _useFont;
        private bool _useBackColor;

        public AppearanceOptions(AppearanceObject appearance)
        {
            _appearance = appearance;
        }

        public bool UseFont
        {
            get { return _useFont; }
            set { _useFont = value; _appearance.Apply(); }
        }

        public bool UseBackColor
        {
            get { return _useBackColor; }
            set { _useBackColor = value; _appearance.Apply(); }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    using System;

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>
    /// Only two of DevExpress's border styles exist here.
    /// </summary>
    public enum BorderStyles
    {
        Default,
        NoBorder
    }

    /// <summary>
    /// Derives from EventArgs and so has no Cancel, unlike DevExpress's, which derives from
    /// CancelEventArgs.
    /// </summary>
    public class ChangingEventArgs : EventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public object OldValue { get; private set; }

        public object NewValue { get; private set; }
    }
}
