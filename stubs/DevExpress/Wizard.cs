// Stand-in for the DevExpress wizard (DevExpress.XtraWizard), built on System.Windows.Forms: one page
// at a time under a header with its title and description, and Back, Next, Finish and Cancel buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward, Backward }

    public class BaseWizardPage : Panel
    {
        private readonly Label _textLabel = new Label { Dock = DockStyle.Top, Height = 60, Padding = new Padding(8), Visible = false };

        public BaseWizardPage()
        {
            Controls.Add(_textLabel);
        }

        /// <summary>
        /// The text that the page shows above its controls, when it has one.
        /// </summary>
        protected string PageText
        {
            get { return _textLabel.Text; }
            set { _textLabel.Text = value; _textLabel.Visible = !string.IsNullOrEmpty(value); }
        }
    }

    public class WizardPage : BaseWizardPage
    {
        public string DescriptionText { get; set; }
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        public string IntroductionText
        {
            get { return PageText; }
            set { PageText = value; }
        }
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        public string FinishText
        {
            get { return PageText; }
            set { PageText = value; }
        }
    }

    public class WizardPageCollection : List<BaseWizardPage>
    {
    }

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; private set; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardControl : Control, ISupportInitialize
    {
        private readonly Label _title = new Label { Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), AutoEllipsis = true };
        private readonly Label _description = new Label { AutoEllipsis = true };
        private readonly Button _back = new Button { Text = "< Back" };
        private readonly Button _next = new Button { Text = "Next >" };
        private readonly Button _finish = new Button { Text = "Finish" };
        private readonly Button _cancel = new Button { Text = "Cancel" };
        private BaseWizardPage _selectedPage;

        public WizardControl()
        {
            Controls.AddRange(new Control[] { _title, _description, _back, _next, _finish, _cancel });
            _back.Click += (s, e) => MovePage(Direction.Backward);
            _next.Click += (s, e) => MovePage(Direction.Forward);
            _finish.Click += (s, e) => Finish();
            // The Cancel button closes the form at once in this stub, raising no event; DevExpress
            // first raises a CancelClick event whose handler can cancel it.
            _cancel.Click += (s, e) => Close(DialogResult.Cancel);
        }

        public WizardPageCollection Pages { get; } = new WizardPageCollection();
        public ImageLayout ImageLayout { get; set; }

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event CancelEventHandler FinishClick;

        public BaseWizardPage SelectedPage
        {
            get { return _selectedPage ?? (Pages.Count > 0 ? Pages[0] : null); }
            set
            {
                _selectedPage = value;
                foreach (var page in Pages)
                    page.Visible = page == value;
                var wizardPage = value as WizardPage;
                _title.Text = value == null ? string.Empty : value.Text;
                _description.Text = wizardPage == null ? string.Empty : wizardPage.DescriptionText;
                var index = Pages.IndexOf(value);
                _back.Enabled = index > 0;
                _next.Enabled = index < Pages.Count - 1;
                _finish.Enabled = value is CompletionWizardPage;
                PerformLayout();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            SelectedPage = SelectedPage;
        }

        /// <summary>
        /// Moves to the next or previous page in Pages order, unless a SelectedPageChanging handler
        /// cancels the move; a handler may also name another page.
        /// </summary>
        private void MovePage(Direction direction)
        {
            var index = Pages.IndexOf(SelectedPage) + (direction == Direction.Forward ? 1 : -1);
            if (index < 0 || index >= Pages.Count)
                return;
            var e = new WizardPageChangingEventArgs(SelectedPage, Pages[index], direction);
            SelectedPageChanging?.Invoke(this, e);
            if (!e.Cancel && e.Page != null)
                SelectedPage = e.Page;
        }

        private void Finish()
        {
            var e = new CancelEventArgs();
            FinishClick?.Invoke(this, e);
            if (!e.Cancel)
                Close(DialogResult.OK);
        }

        private void Close(DialogResult result)
        {
            var form = FindForm();
            if (form != null)
            {
                form.DialogResult = result;
                form.Close();
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BaseWizardPage)
                e.Control.Visible = e.Control == SelectedPage;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            const int header = 56, footer = 44, margin = 8;
            _title.SetBounds(margin, margin, Width - 2 * margin, 18);
            _description.SetBounds(margin * 2, margin + 20, Width - 3 * margin, header - margin - 20);
            foreach (var page in Pages)
                page.SetBounds(0, header, Width, Height - header - footer);
            var x = Width - margin;
            foreach (var button in new[] { _cancel, _finish, _next, _back })
            {
                x -= button.Width + (button == _finish ? 2 * margin : margin / 2);
                button.SetBounds(x, Height - footer + margin, 80, 26);
            }
        }
    }
}
