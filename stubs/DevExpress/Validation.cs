// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.DXErrorProvider): validation rules marked with an ErrorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical }
    /// <summary>
    /// This stub has only five operators, while the DevExpress enum also has others such as
    /// Between, Greater and Contains.
    /// </summary>
    public enum ConditionOperator { None, Equals, NotEquals, IsBlank, IsNotBlank }

    public abstract class ValidationRuleBase
    {
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; } = ErrorType.Default;
        public abstract bool Validate(Control control, object value);
    }

    public abstract class ValidationRule : ValidationRuleBase { }

    public class ConditionValidationRule : ValidationRule
    {
        /// <summary>
        /// The compared value is fixed at null here, while the DevExpress rule has settable Value1
        /// and Value2. So Equals passes only for blank input and NotEquals only for non-blank
        /// input: "5" gives false and true, and "" gives true and false.
        /// </summary>
        readonly object value1 = null;
        public ConditionOperator ConditionOperator { get; set; }

        static bool Blank(object v) => v == null || v == DBNull.Value || string.IsNullOrWhiteSpace(v.ToString());

        public override bool Validate(Control control, object value)
        {
            switch (ConditionOperator)
            {
                case ConditionOperator.IsNotBlank: return !Blank(value);
                case ConditionOperator.IsBlank: return Blank(value);
                case ConditionOperator.Equals: return Blank(value) ? Blank(value1) : Equals(value, value1);
                case ConditionOperator.NotEquals: return Blank(value) ? !Blank(value1) : !Equals(value, value1);
                default: return true;
            }
        }
    }

    public class DXErrorProvider : Component
    {
        static Bitmap icon;

        /// <summary>The icon shown for an error (the same for every type in the stand-in).</summary>
        public static Image GetErrorIconInternal(ErrorType type)
        {
            if (icon != null) return icon;
            icon = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(icon))
            using (var font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                g.FillEllipse(Brushes.Red, 1, 1, 14, 14);
                g.DrawString("!", font, Brushes.White, 5, 2);
            }
            return icon;
        }
    }

    public class DXValidationProvider : Component, ISupportInitialize
    {
        readonly Dictionary<Control, ValidationRuleBase> rules = new Dictionary<Control, ValidationRuleBase>();
        readonly HashSet<Control> marked = new HashSet<Control>();
        ErrorProvider errors;

        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) { container?.Add(this); }

        public void SetValidationRule(Control control, ValidationRuleBase rule)
        {
            if (!rules.ContainsKey(control))
                control.Validated += (s, e) => { if (marked.Contains(control)) ValidateControl(control); };
            rules[control] = rule;
        }

        /// <summary>Runs every rule, marks the failing controls and returns whether all passed.</summary>
        public bool Validate()
        {
            bool valid = true;
            foreach (var control in new List<Control>(rules.Keys))
                valid &= ValidateControl(control);
            return valid;
        }

        bool ValidateControl(Control control)
        {
            if (!rules.TryGetValue(control, out var rule) || rule == null) return true;
            object value = control is BaseEdit edit ? edit.EditValue : control.Text;
            if (rule.Validate(control, value)) { RemoveControlError(control); return true; }
            SetError(control, string.IsNullOrEmpty(rule.ErrorText) ? "Neplatná hodnota" : rule.ErrorText);
            return false;
        }

        void SetError(Control control, string text)
        {
            marked.Add(control);
            if (control is BaseEdit edit) { edit.ErrorText = text; return; }
            errors ??= new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
            errors.SetError(control, text);
        }

        public void RemoveControlError(Control control)
        {
            if (!marked.Remove(control)) return;
            if (control is BaseEdit edit) edit.ErrorText = null;
            else errors?.SetError(control, string.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
