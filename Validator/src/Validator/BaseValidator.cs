/*
 * Marks a bound input control as required or checked with a "*" sign, and validates it when focus
 * leaves. Validation checks the text for emptiness first, then runs the regex and a virtual
 * ExtraCheck. The result colors the control LightCoral and the sign red, and it can be reported to
 * a shared ErrorContainer. Assigning ValidateControl hooks the control's events. Until then,
 * validation returns false and nothing is recolored.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace Validator
{
    /// <summary>
    /// Requaried fails on empty text and always shows the sign. Check accepts empty text and shows
    /// the sign only after a failed check.
    /// </summary>
    public enum ValidatorStyle
    {
        Requaried,
        Check

    }
    public partial class BaseValidator : UserControl, IValidator
    {
        ValidatorStyle _style;
        protected Regex _regex;
        /// <summary>
        /// Starts true so a validator without a container counts as valid until its first check.
        /// </summary>
        private bool _isValid = true;
        public BaseValidator(string Pattern)
        {
            InitializeComponent();
            _regex = new Regex(Pattern);
            // Keeps the validator itself out of the tab order so focus passes straight between
            // input controls.
            TabStop = false;
        }

        public BaseValidator()
        {
            InitializeComponent();
            TabStop = false;
        }

        /// <summary>
        /// Runs only after the regex has matched, because the &amp;&amp; in Validate stops early.
        /// Subclasses add checks here that a pattern cannot express.
        /// </summary>
        protected virtual bool ExtraCheck(string text) => true;

        public ValidatorStyle Style
        {
            get => _style;
            set
            {
                _style = value;
                // Resets visibility for the new style: Requaried shows the sign, Check hides it
                // until a failure.
                ShowSign(false);
            }
        }

        Control _validateControl;

        Container.ErrorContainer _messageContainer;
        public Container.ErrorContainer MessageContainer
        {
            get => _messageContainer;
            set => _messageContainer = value;
        }

        string _errorMessage;
        public string ErrorMessage
        {
            get => _errorMessage;
            set => _errorMessage = value;
        }

        public Control ValidateControl
        {
            get => _validateControl;
            set
            {
                if (_validateControl != value)
                {
                    if (_validateControl != null)
                    {
                        // Detaches every handler from the old control so it no longer drives this
                        // validator.
                        _validateControl.Leave -= _validateControl_Leave;
                        _validateControl.Enter -= _validateControl_Enter;
                        _validateControl.EnabledChanged -= _validateControl_EnabledChanged;
                        _validateControl.BackColorChanged -= _validateControl_BackColorChanged;
                        // ReadOnly changes on text boxes are routed to the back-color handler as
                        // well, so the remembered color is refreshed.
                        if (_validateControl is TextBoxBase oldTb) oldTb.ReadOnlyChanged -= _validateControl_BackColorChanged;
                    }
                    _validateControl = value;
                    // A null value leaves the validator unbound; Validate then returns false.
                    if (_validateControl == null)
                        return;
                    _validateControl.Leave += _validateControl_Leave;
                    _validateControl.Enter += _validateControl_Enter;
                    _validateControl.EnabledChanged += _validateControl_EnabledChanged;
                    _validateControl.BackColorChanged += _validateControl_BackColorChanged;
                    if (_validateControl is TextBoxBase tb) tb.ReadOnlyChanged += _validateControl_BackColorChanged;

                    // Remembers the color that Sign restores after an error has been cleared.
                    _defaultControlColor = _validateControl.BackColor;
                }
            }
        }

        void _validateControl_BackColorChanged(object sender, EventArgs e)
        {
            // LightCoral is the error color. Ignoring it keeps _defaultControlColor holding the
            // last non-error color.
            if (_validateControl.BackColor != System.Drawing.Color.LightCoral)
            {
                _defaultControlColor = _validateControl.BackColor;
            }
        }

        void _validateControl_EnabledChanged(object sender, EventArgs e)
        {
            if (_validateControl.BackColor != System.Drawing.Color.LightCoral)
            {
                _defaultControlColor = _validateControl.BackColor;
            }

            // The error color is shown only when the control is enabled and the last check failed,
            // which the sign's red color records. A disabled control always gets its default
            // color.
            var color = _validateControl.Enabled && labelSign.ForeColor == System.Drawing.Color.Red ? System.Drawing.Color.LightCoral : _defaultControlColor;
            if (color != _validateControl.BackColor)
            {
                _validateControl.BackColor = color;
            }
        }

        System.Drawing.Color _defaultControlColor;
        /// <summary>
        /// Returns false when no control is bound. An empty required field reports its message to
        /// the panel; an empty optional one clears it.
        /// </summary>
        bool Validate()
        {
            bool regExpEvaluation = false;
            if (_validateControl == null)
                return false;

            // проверка на пустоту
            bool empty = string.IsNullOrWhiteSpace(_validateControl.Text);
            // Example: with empty text, Requaried adds the message and fails. Check instead
            // removes its message and passes without running the regex.
            switch (_style)
            {
                case ValidatorStyle.Requaried:
                    if (empty)
                    {
                        _messageContainer?.AddMessage(this, _errorMessage);
                        return false;
                    }
                    break;
                case ValidatorStyle.Check:
                    if (empty)
                    {
                        _messageContainer?.RemoveMessage(this);
                        return true;
                    }
                    break;
            }
            // проверка по шаблону
            regExpEvaluation = _regex.IsMatch(_validateControl.Text) && ExtraCheck(_validateControl.Text);

            // Without a container the result is only returned; no message is stored anywhere.
            if (_messageContainer != null)
            {
                if (regExpEvaluation)
                {
                    _messageContainer.RemoveMessage(this);
                }
                else
                {
                    _messageContainer.AddMessage(this, _errorMessage);
                }
            }
            return regExpEvaluation;
        }

        #region IValidator member

        public bool IsValid
        {
            get
            {
                // With a container, the answer covers every validator sharing it and does not
                // rerun this one. It reflects the messages stored by earlier Leave events.
                if (_messageContainer != null)
                {
                    // валидацией занимается контейнер
                    // только он знает какие сообщения показавать/скрывать
                    return _messageContainer.IsValid;
                }
                else
                {
                    // занимаемся валидацией только локально
                    ValidateControls();
                    return _isValid;
                }

            }
        }

        #endregion

        void Sign(bool isValid)
        {
            // Skipped at design time so the designer never recolors the bound control.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && !DesignMode && _validateControl != null)
            {
                if (isValid)
                {
                    labelSign.ForeColor = System.Drawing.Color.Black;
                    // Restores the color only if it is still the error color, so a color set
                    // elsewhere is left alone.
                    if (_validateControl.BackColor == System.Drawing.Color.LightCoral)
                    {
                        _validateControl.BackColor = _defaultControlColor;
                    }
                 }
                else
                {
                    labelSign.ForeColor = System.Drawing.Color.Red;
                    _validateControl.BackColor = _validateControl.Enabled ? System.Drawing.Color.LightCoral : _defaultControlColor;
                }
            }
        }

        void ValidateControls()
        {
            // Validate must run first: Sign paints its result, and _isValid feeds IsValid and the
            // Leave handler.
            _isValid = Validate();
            Sign(_isValid);
        }

        private void ShowSign(bool checkFailed)
        {
            switch (_style)
            {
                case ValidatorStyle.Requaried:
                    // только необходимые поля
                    Visible = true;
                    break;
                case ValidatorStyle.Check:
                    // отображаем только в случае проверки контрола
                    Visible = checkFailed;
                    break;
            }
        }

        private void _validateControl_Leave(object sender, EventArgs e)
        {
            ValidateControls(); // проверяем контрол
            ShowSign(!_isValid);
        }

        private void _validateControl_Enter(object sender, EventArgs e)
        {
            // Captures the current non-error color before Sign(true) may restore it.
            if (_validateControl.BackColor != System.Drawing.Color.LightCoral)
            {
                _defaultControlColor = _validateControl.BackColor;
            }
            ShowSign(false);
            // While the user edits, the error look is cleared; the stored container message stays
            // until the next Leave.
            Sign(true);
        }
    }
}
