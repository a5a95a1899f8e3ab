// Stand-in for the DevExpress WinForms editors (DevExpress.XtraEditors and its Controls, Repository
// and Mask namespaces, DevExpress.Utils, .LookAndFeel, .Skins), built on System.Windows.Forms
// controls so that they show and hold values. What the designers only set (appearance, masks,
// border styles, text options, hints) is kept and otherwise ignored.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public const string DefaultSkinName = "DevExpress Style";
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static readonly UserLookAndFeel Default = new UserLookAndFeel();

        public string SkinName { get; set; } = Skins.SkinManager.DefaultSkinName;
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx, Simple }

    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Combo, Ellipsis, SpinUp, SpinDown }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum BorderStyles { Default, NoBorder, Simple }

    public enum CheckStyles { Standard, Radio }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Combo)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
    }

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue)
        {
            EditValue = editValue;
        }

        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>
    /// The items of a combo box: its own list, or the list of the combo box that shows them.
    /// </summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly IList _items;

        public ComboBoxItemCollection() : this(new ArrayList())
        {
        }

        internal ComboBoxItemCollection(IList items)
        {
            _items = items;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public object this[int index]
        {
            get { return _items[index]; }
        }

        public int Add(object item)
        {
            return _items.Add(item);
        }

        public void AddRange(ICollection items)
        {
            foreach (var item in items)
                _items.Add(item);
        }

        public bool Contains(object item)
        {
            return _items.Contains(item);
        }

        public int IndexOf(object item)
        {
            return _items.IndexOf(item);
        }

        public void Remove(object item)
        {
            _items.Remove(item);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// An editor's settings; also the in-place editor of a grid column.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public BorderStyles BorderStyle { get; set; }
        public bool AllowFocused { get; set; } = true;
        public TextEditStyles TextEditStyle { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();

        public event ChangingEventHandler EditValueChanging;

        /// <summary>
        /// Raises EditValueChanging; false when a handler cancels the change.
        /// </summary>
        internal bool RaiseEditValueChanging(object sender, object oldValue, object newValue)
        {
            var e = new ChangingEventArgs(oldValue, newValue);
            EditValueChanging?.Invoke(sender, e);
            return !e.Cancel;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        public RepositoryItemComboBox() : this(new ComboBoxItemCollection())
        {
        }

        internal RepositoryItemComboBox(ComboBoxItemCollection items)
        {
            Items = items;
        }

        public ComboBoxItemCollection Items { get; private set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckEdit _owner;
        private string _caption;

        internal RepositoryItemCheckEdit(CheckEdit owner)
        {
            _owner = owner;
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = _owner.Text = value; }
        }

        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
    }

    public class RepositoryItemSpinEdit : RepositoryItem
    {
        private readonly SpinEdit _owner;
        private decimal _minValue;
        private decimal _maxValue;

        internal RepositoryItemSpinEdit(SpinEdit owner)
        {
            _owner = owner;
            ApplyRange();
        }

        public bool IsFloatValue { get; set; } = true;

        public decimal MinValue
        {
            get { return _minValue; }
            set { _minValue = value; ApplyRange(); }
        }

        public decimal MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; ApplyRange(); }
        }

        /// <summary>
        /// Both limits at 0 mean no limit.
        /// </summary>
        private void ApplyRange()
        {
            var unlimited = _minValue == 0 && _maxValue == 0;
            _owner.Maximum = unlimited ? int.MaxValue : _maxValue;
            _owner.Minimum = unlimited ? int.MinValue : _minValue;
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Forwards to the Windows MessageBox, so the box is not drawn with a DevExpress skin as
        /// XtraMessageBox is.
        /// </summary>
        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        /// <summary>
        /// Docked controls leave the caption free.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(3, 18, Math.Max(0, Width - 6), Math.Max(0, Height - 21)); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public new BorderStyles BorderStyle { get; set; }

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
            AutoScroll = true;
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
    }

    public class PictureEdit : PictureBox
    {
        public RepositoryItem Properties { get; } = new RepositoryItem();
    }

    public class TextEdit : TextBox
    {
        public RepositoryItem Properties { get; } = new RepositoryItem();
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            // Always a drop-down list here, whatever Properties.TextEditStyle says, whereas a
            // DevExpress ComboBoxEdit with the Standard style lets the user type text.
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemComboBox(new ComboBoxItemCollection(Items));
        }

        public RepositoryItemComboBox Properties { get; private set; }
    }

    /// <summary>
    /// A check box; with CheckStyle Radio it acts as a radio button of the CheckEdits in the same
    /// parent that share its RadioGroupIndex.
    /// </summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            AutoCheck = false;
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; private set; }

        private bool IsRadio
        {
            get { return Properties.CheckStyle == CheckStyles.Radio && Properties.RadioGroupIndex >= 0; }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = IsRadio || !Checked;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && IsRadio && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    var other = sibling as CheckEdit;
                    if (other != null && other != this && other.IsRadio && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                        other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
        }
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Properties = new RepositoryItemSpinEdit(this);
        }

        public RepositoryItemSpinEdit Properties { get; private set; }

        /// <summary>
        /// The typed text is taken up first; a value outside the limits is brought to the nearest limit.
        /// </summary>
        public new decimal Value
        {
            get { ValidateEditText(); return base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }
    }

    /// <summary>
    /// A group of radio buttons, one per item, of which one is selected.
    /// </summary>
    public class RadioGroup : Panel
    {
        private int _selectedIndex = -1;

        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                EnsureButtons();
                if (value == _selectedIndex)
                    return;
                _selectedIndex = value;
                for (var i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = i == value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnCreateControl()
        {
            EnsureButtons();
            base.OnCreateControl();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            EnsureButtons();
            var height = Controls.Count == 0 ? 0 : ClientSize.Height / Controls.Count;
            for (var i = 0; i < Controls.Count; i++)
                Controls[i].SetBounds(4, i * height, ClientSize.Width - 8, height);
            base.OnLayout(levent);
        }

        private void EnsureButtons()
        {
            // Buttons are rebuilt only when their number differs from the number of items, so a
            // changed description with the same count is not shown, whereas a DevExpress
            // RadioGroup reflects item changes.
            if (Controls.Count == Properties.Items.Count)
                return;
            Controls.Clear();
            for (var i = 0; i < Properties.Items.Count; i++)
            {
                var index = i;
                var button = new RadioButton { Text = Properties.Items[i].Description, Checked = i == _selectedIndex };
                button.CheckedChanged += (s, e) => { if (button.Checked) SelectedIndex = index; };
                Controls.Add(button);
            }
        }
    }

    public class HyperLinkEdit : LinkLabel
    {
        public RepositoryItem Properties { get; } = new RepositoryItem();

        public event OpenLinkEventHandler OpenLink;

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            // The link text is passed as the edit value and Handled is never read, so nothing is
            // opened afterwards; DevExpress starts the link unless a handler sets Handled.
            OpenLink?.Invoke(this, new OpenLinkEventArgs(Text));
        }
    }
}
