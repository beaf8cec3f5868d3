/*
 * Marks a required WinForms control with an ErrorProvider icon when it is left empty. The
 * constructor creates the provider and, by default, hooks the control's Validating event, so
 * leaving the control runs Check and then either clears or sets the error. Callers can also call
 * Validate(string) directly, for example before saving. Valid records the last outcome, and
 * disabling either the wrapper or the control clears any error shown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace CloudFaxToolkit.Gui
{
    public class ValidatedControl : IDisposable
    {
        public bool Valid;
        public Control Control;
        public string Message;
        public ErrorProvider Provider;

        bool _enabled = true;
        /// <summary>
        /// Setting false clears the error at once. Check also treats a disabled wrapper as valid,
        /// so no new error appears until it is enabled again.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                if (!value)
                {
                    this.Clear();
                }
            }
        }
        public ValidatedControl(Control control, string message = "This field is required.", bool addValidationEventHandler = true)
        {
            this.Control = control;
            Message = message;
            Setup();
            if(addValidationEventHandler)
            {
                this.AddEventHandler();
            }
        }
        private void Setup()
        {
            Provider = new ErrorProvider();
            Provider.BlinkRate = 1000;
            Provider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            Provider.SetIconAlignment(this.Control, ErrorIconAlignment.MiddleRight);
            // Negative padding moves the icon inside the control's right edge: with a 16-pixel
            // icon it is -26 for a text box and -36 for a combo box.
            int pad = -10;
            if (Control is ComboBox)
            {
                pad -= 10;
            }
            Provider.SetIconPadding(this.Control, pad - Provider.Icon.Width);
        }
        private bool Check()
        {
            // Hidden or disabled controls never fail, so they show no error.
            if (!(Control.Enabled && Control.Visible) || !Enabled)
            {
                return true;
            }
            else if (Control is TextBox)
            {
                TextBox t = (TextBox)Control;
                return !string.IsNullOrWhiteSpace(t.Text);
            }
            else if (this.Control is ComboBox)
            {
                ComboBox c = (ComboBox)this.Control;
                // A combo box with no items passes. With items, a SelectedIndex of -1 (no
                // selection) fails; otherwise the selected item must be non-null with non-empty
                // text.
                if (c.Items == null || !(c.Items.Count > 0))
                {
                    return true;
                }
                else
                {
                    if (c.SelectedIndex >= c.Items.Count || c.SelectedIndex < 0)
                    {
                        return false;
                    }
                    else
                    {
                        return (c.Items[c.SelectedIndex as int? ?? 0] != null &&
                           !string.IsNullOrEmpty(c.Items[c.SelectedIndex].ToString()));
                    }
                }
            }
            // Controls other than text boxes and combo boxes always pass.
            return true;
        }

        public void AddEventHandler()
        {
            // The method group binds to the public Validate(object, CancelEventArgs) overload,
            // whose handler can cancel the event.
            this.Control.Validating += this.Validate;
            this.Control.EnabledChanged += EnabledChanged;
        }

        private void EnabledChanged(object sender, EventArgs e)
        {
            this.Enabled = this.Control.Enabled;
        }

        void Validate(object sender, EventArgs e)
        {
            Validate();
        }

        public void RemoveEventHandler()
        {
            try
            {
                this.Control.Validating -= new System.ComponentModel.CancelEventHandler(this.Validate);
            }
            catch { }
        }

        public void Validate(object sender, CancelEventArgs eventArgs)
        {
            if (Check())
            {
                this.Clear();
            }
            else
            {
                // Cancelling Validating keeps focus on the invalid control.
                this.Set(eventArgs);
            }
        }

        /// <summary>
        /// Returns the result for code that validates on demand; an empty overrideMessage falls
        /// back to Message.
        /// </summary>
        public bool Validate(string overrideMessage = null)
        {
            if (Check())
            {
                this.Clear();
                return true;
            }
            else
            {
                this.Set(null, overrideMessage);
                return false;
            }
        }

        public void Set(CancelEventArgs eventArgs = null, string overrideMessage = null)
        {
            if (string.IsNullOrEmpty(overrideMessage))
            {
                overrideMessage = this.Message;
            }

            if (eventArgs != null)
            {
                eventArgs.Cancel = true;
            }
            Provider.SetError(Control, overrideMessage);
            Valid = false;
        }
        public void Clear()
        {
            // An empty error string removes the icon.
            Provider.SetError(Control, "");
            Valid = true;
        }

        public void Dispose()
        {
            Clear();
            RemoveEventHandler();
            try
            {
                Provider.Dispose();
            }
            catch { }
        }


    }


}
