/*
 * Shows a UserSyncModuleConfig in the control's text boxes, combo boxes and check boxes, and
 * builds a new one from them. Init keeps the given config in _config and fills each control from
 * it. RetrieveValues reads the controls back and passes each matching _config value to
 * GetSelected. UseUPN has no control, so it is copied from _config unchanged. ValuesChanged relays
 * control events to ConfigChanged subscribers.
 */
using CloudFaxToolkit.Common;
using SuperCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CloudFaxToolkit.Gui.SyncUser
{
    /// <summary>
    /// The module-wide settings of the AD user sync: how user names, NameIds and sync keys are
    /// built, which attributes are kept in step, the AD attributes mapped to the EMR ids, and the
    /// user names the sync leaves alone.
    /// </summary>
    public partial class ctrlUserSyncModuleSettings : UserControl, IValidateControl
    {
        /// <summary>
        /// Starts as a new default config, so RetrieveValues has values to pass even if Init is
        /// never called. Init replaces it with the caller's object.
        /// </summary>
        private UserSyncModuleConfig _config = new UserSyncModuleConfig();

        public ctrlUserSyncModuleSettings()
        {
            InitializeComponent();
        }

        public event EventHandler ConfigChanged;

        public void Init(UserSyncModuleConfig userSyncModuleConfig)
        {
            // The caller's object is kept by reference; later reads of UseUPN and the GetSelected
            // arguments come from it.
            _config = userSyncModuleConfig;

            txtIdentityName.Text = _config.IdentityName;
            PopulateEnum(cmbAdSyncNameType, _config.AdSyncNameType);
            PopulateEnum(cmbUserNameFormat, _config.UserNameFormat);
            PopulateEnum(cmbUserNameDefault, _config.UserNameDefault);
            PopulateEnum(cmbNameIdFormat, _config.NameIdFormat);
            PopulateEnum(cmbNameIdDefault, _config.NameIdDefault);
            PopulateAttribute(cmbEmrUserIdAttribute, LoginInfoMappingAttribute.EmrUserId);
            PopulateAttribute(cmbEmrGroupIdAttribute, LoginInfoMappingAttribute.EmrGroupId);

            chkAddOnly.Checked = _config.AddOnly;
            chkSyncNames.Checked = _config.SyncNames;
            chkSyncEmail.Checked = _config.SyncEmail;
            chkSyncPhoneNumber.Checked = _config.SyncPhoneNumber;
            chkSyncNameId.Checked = _config.SyncNameId;
            chkSyncIdentityName.Checked = _config.SyncIdentityName;
            chkSyncEmrUserId.Checked = _config.SyncEmrUserId;
            chkSyncEmrGroupId.Checked = _config.SyncEmrGroupId;
            chkUpdateUserName.Checked = _config.UpdateUserName;
            // One exempt user name per line of the text box.
            txtExemptionUserNames.Lines = _config.ExemptionUserNames.ToArray();
        }

        /// <summary>
        /// Lists every value of enum T, labelled by DisplayWrapper&lt;T&gt;.GetDisplayName, with
        /// selected passed in as the current choice.
        /// </summary>
        private static void PopulateEnum<T>(ComboBox cmb, T selected) where T : Enum
        {
            cmb.Populate(Enum.GetValues(typeof(T)).Cast<T>().ToList(), DisplayWrapper<T>.GetDisplayName, selected);
        }

        /// <summary>
        /// The AD attributes offered for one login attribute, with "(none)" for no mapping.
        /// </summary>
        private void PopulateAttribute(ComboBox cmb, LoginInfoMappingAttribute loginAttribute)
        {
            // The leading null entry sits at index 0 and stands for "no AD attribute mapped".
            var attributes = new List<AdUserMappingAttribute?> { null };
            attributes.AddRange(Enum.GetValues(typeof(AdUserMappingAttribute)).Cast<AdUserMappingAttribute?>());
            // Only the first mapping for this login attribute is shown. A second mapping for the
            // same attribute is neither shown nor carried into RetrieveValues.
            var mapped = _config.AdAttributeMappings.FirstOrDefault(i => i.LoginInfoAttribute == loginAttribute);
            cmb.Populate(attributes, i => i == null ? "(none)" : i.ToString(), mapped?.AdUserAttribute);
            // Selects the null entry explicitly when nothing is mapped, rather than relying on how
            // Populate treats a null selection.
            if (mapped == null) cmb.SelectedIndex = 0;
        }

        #region IValidateControl implementation

        /// <summary>
        /// Every combination is accepted here: AdSyncConfigurationIsValid judges the saved module
        /// configuration as a whole before a sync.
        /// </summary>
        public Tuple<bool, string> ValidateValues()
        {
            return new Tuple<bool, string>(true, string.Empty);
        }

        /// <summary>
        /// A new UserSyncModuleConfig holding the settings as shown; the groups are not part of it.
        /// </summary>
        public object RetrieveValues()
        {
            // Exemption names are trimmed and blank lines dropped. For example, the lines "  admin
            // ", "" and "svc" give ["admin", "svc"].
            var ret = new UserSyncModuleConfig
            {
                IdentityName = txtIdentityName.Text.Trim(),
                UseUPN = _config.UseUPN,
                AdSyncNameType = cmbAdSyncNameType.GetSelected(_config.AdSyncNameType),
                UserNameFormat = cmbUserNameFormat.GetSelected(_config.UserNameFormat),
                UserNameDefault = cmbUserNameDefault.GetSelected(_config.UserNameDefault),
                NameIdFormat = cmbNameIdFormat.GetSelected(_config.NameIdFormat),
                NameIdDefault = cmbNameIdDefault.GetSelected(_config.NameIdDefault),
                AddOnly = chkAddOnly.Checked,
                SyncNames = chkSyncNames.Checked,
                SyncEmail = chkSyncEmail.Checked,
                SyncPhoneNumber = chkSyncPhoneNumber.Checked,
                SyncNameId = chkSyncNameId.Checked,
                SyncIdentityName = chkSyncIdentityName.Checked,
                SyncEmrUserId = chkSyncEmrUserId.Checked,
                SyncEmrGroupId = chkSyncEmrGroupId.Checked,
                UpdateUserName = chkUpdateUserName.Checked,
                ExemptionUserNames = txtExemptionUserNames.Lines.Select(i => i.Trim()).Where(i => i.Length > 0).ToList()
            };

            // Mappings are rebuilt only for the two EMR ids, and "(none)" adds nothing, so the
            // result holds zero, one or two mappings. Other entries in _config.AdAttributeMappings
            // are not carried over.
            AdUserMappingAttribute? emrUserId = cmbEmrUserIdAttribute.GetSelected<AdUserMappingAttribute?>(null);
            if (emrUserId != null) ret.AdAttributeMappings.Add(new AdUserAttributeMapping(emrUserId.Value, LoginInfoMappingAttribute.EmrUserId));
            AdUserMappingAttribute? emrGroupId = cmbEmrGroupIdAttribute.GetSelected<AdUserMappingAttribute?>(null);
            if (emrGroupId != null) ret.AdAttributeMappings.Add(new AdUserAttributeMapping(emrGroupId.Value, LoginInfoMappingAttribute.EmrGroupId));
            return ret;
        }

        public void ValuesChanged(object sender, EventArgs e)
        {
            // Passes the original sender and args through, so subscribers see which control
            // changed.
            ConfigChanged?.Invoke(sender, e);
        }

        #endregion
    }
}
