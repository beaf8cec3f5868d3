using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// A group of required controls, one ValidatedControl each, checked together or a few at a
    /// time. While capturing errors (the default), a control that fails its check on leaving keeps
    /// the focus; without it, leaving only shows the error icon.
    /// </summary>
    public class Validator : IDisposable
    {
        private readonly List<ValidatedControl> _controls;
        private bool _enabled = true;

        public Validator(params Control[] controls)
            : this(controls.ToList())
        {
        }

        public Validator(List<Control> controls, string message = "This field is required.", bool addValidationEventHandler = true)
        {
            _controls = controls.Select(i => new ValidatedControl(i, message, addValidationEventHandler)).ToList();
            // Each control's check follows the control's Enabled; while the validator is off, a
            // control enabled again stays unchecked.
            _controls.ForEach(i => i.Control.EnabledChanged += (s, e) => { if (!_enabled) i.Enabled = false; });
        }

        public Validator WithErrorsCapturing(bool capture)
        {
            if (!capture)
            {
                foreach (var item in _controls)
                {
                    item.RemoveEventHandler();
                    var control = item;
                    item.Control.Validating += (s, e) => control.Validate();
                }
            }
            return this;
        }

        /// <summary>
        /// A disabled validator passes every control and clears the errors shown.
        /// </summary>
        public bool Enabled
        {
            set { _enabled = value; _controls.ForEach(i => i.Enabled = value); }
        }

        /// <summary>
        /// Checks every control, so that each failing one shows its error.
        /// </summary>
        public bool Validate()
        {
            return _controls.Select(i => i.Validate()).ToList().All(i => i);
        }

        /// <summary>
        /// Checks only the given controls of the group.
        /// </summary>
        public bool Validate(params Control[] controls)
        {
            return _controls.Where(i => controls.Contains(i.Control)).Select(i => i.Validate()).ToList().All(i => i);
        }

        public bool ValidateWithMessageBox(string text, string caption)
        {
            if (Validate())
            {
                return true;
            }
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        public void ClearErrors()
        {
            _controls.ForEach(i => i.Clear());
        }

        public void Dispose()
        {
            _controls.ForEach(i => i.Dispose());
        }
    }
}
