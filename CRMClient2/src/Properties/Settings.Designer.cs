namespace CRMClient2.Properties {
    using System;
    
    
    /// <summary>
    /// Provides application settings by exposing configuration values with strong types.
    /// This class implements Microsoft's default settings pattern and integrates with
    /// the application's custom settings framework.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase, SettingsLib.Settings.SettingsDataBase, SettingsLib.Settings.SettingsBase, SettingsLib.Settings.SettingsPager, CustLib.PKISettings.CipherPKICfg, BaseLib.ImportWzrd.ImportWizardSettings, CustLib.LoginSettings, SettingsLib.Settings.CRMSettings, BaseLib.Navigate.ColumnSettings {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Gets the default application settings instance.
        /// </summary>
        /// <returns>The singleton settings instance for application-wide configuration access.</returns>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Gets or sets the URL of the database service endpoint.
        /// </summary>
        /// <returns>The database service URL; by default the service stand-in on this machine.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:5087")]
        public string DataBaseServiceUrl {
            get {
                return ((string)(this["DataBaseServiceUrl"]));
            }
            set {
                this["DataBaseServiceUrl"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the number of items displayed per page in grid views.
        /// </summary>
        /// <returns>The page size value.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int PageSize {
            get {
                return ((int)(this["PageSize"]));
            }
            set {
                this["PageSize"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the locale identifier for application language.
        /// </summary>
        /// <returns>The language identifier (LCID) for the current culture.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1058")]
        public int LanguageLCID {
            get {
                return ((int)(this["LanguageLCID"]));
            }
            set {
                this["LanguageLCID"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the local database path for certificate service storage.
        /// </summary>
        /// <returns>The local database directory path, or empty string if not configured.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CipherPKIPathDB {
            get {
                return ((string)(this["CipherPKIPathDB"]));
            }
            set {
                this["CipherPKIPathDB"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the certificate service server address.
        /// </summary>
        /// <returns>The server URL for certificate service access, or empty string if not configured.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CipherPKIServerHost {
            get {
                return ((string)(this["CipherPKIServerHost"]));
            }
            set {
                this["CipherPKIServerHost"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the database login username for certificate service authentication.
        /// </summary>
        /// <returns>The database username, or empty string if not configured.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CipherPKIDataBaseLogin {
            get {
                return ((string)(this["CipherPKIDataBaseLogin"]));
            }
            set {
                this["CipherPKIDataBaseLogin"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the encrypted database password for certificate service.
        /// The password is stored in DPAPI-encrypted Base64 format for secure storage.
        /// </summary>
        /// <returns>The encrypted password string, or empty string if not configured.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CipherPKIDataBasePasswordSafe {
            get {
                return ((string)(this["CipherPKIDataBasePasswordSafe"]));
            }
            set {
                this["CipherPKIDataBasePasswordSafe"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the path to the last used personal data directory.
        /// </summary>
        /// <returns>The directory path.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".\\")]
        public string LastUsedPersonalDataDirectory {
            get {
                return ((string)(this["LastUsedPersonalDataDirectory"]));
            }
            set {
                this["LastUsedPersonalDataDirectory"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the settings update flag.
        /// </summary>
        /// <returns>The flag value.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateSettings {
            get {
                return ((bool)(this["UpdateSettings"]));
            }
            set {
                this["UpdateSettings"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the last used login name for convenience.
        /// </summary>
        /// <returns>The last login username, or empty string if no previous login.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastLoginName {
            get {
                return ((string)(this["LastLoginName"]));
            }
            set {
                this["LastLoginName"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets whether to check for updates when the application starts.
        /// </summary>
        /// <returns>True if update checks should be performed on startup, otherwise false.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateOnAppStart {
            get {
                return ((bool)(this["UpdateOnAppStart"]));
            }
            set {
                this["UpdateOnAppStart"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the number of days before certificate expiration to show warnings.
        /// </summary>
        /// <returns>The number of days for certificate expiration warning threshold.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("15")]
        public int CertExpirationReminderDays {
            get {
                return ((int)(this["CertExpirationReminderDays"]));
            }
            set {
                this["CertExpirationReminderDays"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the last used keystore container name for quick access.
        /// </summary>
        /// <returns>The name of the last accessed keystore container, or empty string if none used.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastLoginContainer {
            get {
                return ((string)(this["LastLoginContainer"]));
            }
            set {
                this["LastLoginContainer"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the e-mail address of the authorization certificate.
        /// </summary>
        /// <returns>The certificate email address, or empty string if not configured.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AuthCertEmail {
            get {
                return ((string)(this["AuthCertEmail"]));
            }
            set {
                this["AuthCertEmail"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets whether certificate authority parameters have been confirmed.
        /// </summary>
        /// <returns>True if CA parameters are confirmed, otherwise false.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CAParamsConfirmed {
            get {
                return ((bool)(this["CAParamsConfirmed"]));
            }
            set {
                this["CAParamsConfirmed"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the Cipher VTMS web page address.
        /// </summary>
        /// <returns>The VTMS web interface URL, or empty string if not configured.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CipherVTMSWebPageAddress {
            get {
                return ((string)(this["CipherVTMSWebPageAddress"]));
            }
            set {
                this["CipherVTMSWebPageAddress"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the Cipher CaaS CA identifier.
        /// </summary>
        /// <returns>The CaaS CA identifier, or empty string if not configured.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CipherCaaSCaId {
            get {
                return ((string)(this["CipherCaaSCaId"]));
            }
            set {
                this["CipherCaaSCaId"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the column display settings for grid views with default column configuration.
        /// </summary>
        /// <returns>The column definitions containing visibility and width settings for grid tables.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"
          <ArrayOfGridViewColumnsEntry xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewCAActionsHistory</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>CertActionTypeName</ColumnName>
                  <Width>155</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>CertActionReasonName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>CertSerialNumFormatted</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>Requested</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>Executed</ColumnName>
                  <Width>106</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>6</DisplayIndex>
                  <ColumnName>ActionResult</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>7</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>8</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewPhysicalPerson</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>LastName</ColumnName>
                  <Width>173</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>FirstName</ColumnName>
                  <Width>191</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>MiddleName</ColumnName>
                  <Width>184</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>false</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>FormatterGender</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>DateOfBirth</ColumnName>
                  <Width>143</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>false</Visible>
                  <DisplayIndex>6</DisplayIndex>
                  <ColumnName>PassportCountryCode</ColumnName>
                  <Width>105</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>false</Visible>
                  <DisplayIndex>7</DisplayIndex>
                  <ColumnName>PassportSeriesNumber</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>false</Visible>
                  <DisplayIndex>8</DisplayIndex>
                  <ColumnName>PassportIssueDate</ColumnName>
                  <Width>130</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>9</DisplayIndex>
                  <ColumnName>DRFO</ColumnName>
                  <Width>86</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>10</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>11</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewOfficialPerson</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>PhysicalPersonName</ColumnName>
                  <Width>199</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>PassportSeriesNumber</ColumnName>
                  <Width>80</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>OrganizationName</ColumnName>
                  <Width>98</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>OrganizationUnitName</ColumnName>
                  <Width>210</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>PositionName</ColumnName>
                  <Width>167</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>6</DisplayIndex>
                  <ColumnName>RoleName</ColumnName>
                  <Width>127</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>7</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>105</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>8</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>101</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewOrgDecree</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>OrganizationShortName</ColumnName>
                  <Width>109</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>OrgNum</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>DecreeNumber</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>DecreeDate</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>InureDate</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>6</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>7</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewOrganizationPosition</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>PositionName</ColumnName>
                  <Width>598</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>OrganizationShortName</ColumnName>
                  <Width>96</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>OrgStampEmpowered</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewOrganizationUnit</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>OrganizationShortName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>FullName</ColumnName>
                  <Width>364</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>FormattedErdrCode</ColumnName>
                  <Width>88</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>Level</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>ParentShortName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>6</DisplayIndex>
                  <ColumnName>HeadName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>7</DisplayIndex>
                  <ColumnName>OrgUnitChildCount</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>8</DisplayIndex>
                  <ColumnName>OfficialPersonChildCount</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>9</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>10</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewOrgRole</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>OrganizationShortName</ColumnName>
                  <Width>220</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>RoleName</ColumnName>
                  <Width>332</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>DecreeNumber</ColumnName>
                  <Width>151</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>DecreeDate</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>6</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewOrganization</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>ShortName</ColumnName>
                  <Width>170</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>OrgNum</ColumnName>
                  <Width>89</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>HeadName</ColumnName>
                  <Width>291</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>OrgUnitChildCount</ColumnName>
                  <Width>127</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>OfficialPersonChildCount</ColumnName>
                  <Width>128</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>6</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>7</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewPkiEndEntity</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>EntityTypeName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>PhysicFullName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>RegistryNumFormatted</ColumnName>
                  <Width>132</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>EntityStateName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>OrganizationName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>6</DisplayIndex>
                  <ColumnName>OrgUnitName</ColumnName>
                  <Width>115</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>7</DisplayIndex>
                  <ColumnName>OrgPositionName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>8</DisplayIndex>
                  <ColumnName>OfficialRoleName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>10</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>9</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>96</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewKeysDevice</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>KeysDeviceTypeName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>KeysDeviceModelName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>ProductRegNumberFormatted</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>Issued</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>PhysicFullName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>6</DisplayIndex>
                  <ColumnName>PassportSN</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>7</DisplayIndex>
                  <ColumnName>OwnKeysDevice</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>8</DisplayIndex>
                  <ColumnName>KeysDeviceStateName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>9</DisplayIndex>
                  <ColumnName>RAIdNumber</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>10</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>11</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewDeferredStaffJob</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>StaffActiontName</ColumnName>
                  <Width>138</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>10</DisplayIndex>
                  <ColumnName>StatusName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>PhysicalPersonName</ColumnName>
                  <Width>167</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>OrganizationShortName</ColumnName>
                  <Width>93</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>OrgUnitShortName</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>PositionName</ColumnName>
                  <Width>121</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>6</DisplayIndex>
                  <ColumnName>InureDate</ColumnName>
                  <Width>160</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>7</DisplayIndex>
                  <ColumnName>DecreeNumber</ColumnName>
                  <Width>107</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>8</DisplayIndex>
                  <ColumnName>DecreeDate</ColumnName>
                  <Width>146</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>9</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>11</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>112</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewRAOffice</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>OfficeName</ColumnName>
                  <Width>284</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>Province</ColumnName>
                  <Width>159</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>LocalityName</ColumnName>
                  <Width>227</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>OwnClientsOnly</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>127</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>6</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
            <GridViewColumnsEntry>
              <GridName>BaseLib.ViewControls.ViewOperator</GridName>
              <Columns>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>0</DisplayIndex>
                  <ColumnName>Id</ColumnName>
                  <Width>60</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>1</DisplayIndex>
                  <ColumnName>Login</ColumnName>
                  <Width>144</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>2</DisplayIndex>
                  <ColumnName>FullName</ColumnName>
                  <Width>207</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>3</DisplayIndex>
                  <ColumnName>Supervisor</ColumnName>
                  <Width>102</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>4</DisplayIndex>
                  <ColumnName>Robot</ColumnName>
                  <Width>105</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>5</DisplayIndex>
                  <ColumnName>IsLogonEnabled</ColumnName>
                  <Width>119</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>6</DisplayIndex>
                  <ColumnName>OfficeName</ColumnName>
                  <Width>225</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>7</DisplayIndex>
                  <ColumnName>Created</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
                <ColumnEntry>
                  <Visible>true</Visible>
                  <DisplayIndex>8</DisplayIndex>
                  <ColumnName>Updated</ColumnName>
                  <Width>100</Width>
                </ColumnEntry>
              </Columns>
            </GridViewColumnsEntry>
          </ArrayOfGridViewColumnsEntry>
        ")]
        public global::BaseLib.Navigate.ColumnsDefinition ColSettings {
            get {
                return ((global::BaseLib.Navigate.ColumnsDefinition)(this["ColSettings"]));
            }
            set {
                this["ColSettings"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the cached TLS certificate hash.
        /// </summary>
        /// <returns>The cached certificate hash, or empty string if not configured.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CachedTLSCertificateHash {
            get {
                return ((string)(this["CachedTLSCertificateHash"]));
            }
            set {
                this["CachedTLSCertificateHash"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets whether to automatically trim whitespace from search patterns.
        /// </summary>
        /// <returns>True if search patterns should be automatically trimmed, otherwise false.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ApplySearchPatternTrim {
            get {
                return ((bool)(this["ApplySearchPatternTrim"]));
            }
            set {
                this["ApplySearchPatternTrim"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the URL for software updates.
        /// </summary>
        /// <returns>The software update URL, or empty string if not configured.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UpdateURL {
            get {
                return ((string)(this["UpdateURL"]));
            }
            set {
                this["UpdateURL"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the default name matching mode for search filters.
        /// </summary>
        /// <returns>The default name matching mode used in search filters.</returns>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("StartsWith")]
        public SettingsLib.Settings.NamesMatchingMode DefNamesMatchingMode {
            get {
                return ((SettingsLib.Settings.NamesMatchingMode)(this["DefNamesMatchingMode"]));
            }
            set {
                this["DefNamesMatchingMode"] = value;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the settings class.
        /// </summary>
        public Settings() {
        }
        
        private static string GetEncryptedBase64(string plaintext)
        {
            return System.Convert.ToBase64String(
                System.Security.Cryptography.ProtectedData.Protect(
                    System.Text.Encoding.UTF32.GetBytes(plaintext),
                    null,
                    System.Security.Cryptography.DataProtectionScope.CurrentUser));
        }

        private static string GetPlaintextFromBase64(string base64code)
        {
            var passwordUTF32 = System.Security.Cryptography.ProtectedData.Unprotect(
                System.Convert.FromBase64String(base64code),
                null,
                System.Security.Cryptography.DataProtectionScope.CurrentUser);
            return System.Text.Encoding.UTF32.GetString(passwordUTF32);
        }
        
        /// <summary>
        /// Gets or sets the database login password for certificate service authentication.
        /// This property automatically handles encryption and decryption using DPAPI.
        /// </summary>
        /// <returns>The decrypted database password, or empty string if not configured or decryption fails.</returns>
        public string CipherPKIDataBasePassword
        {
            get
            {
                try
                {
                    return GetPlaintextFromBase64(CipherPKIDataBasePasswordSafe);
                }
                catch (Exception)
                {
                    return string.Empty;
                }                
            }
            set
            {
                CipherPKIDataBasePasswordSafe = GetEncryptedBase64(value);
            }
        }

        string CustLib.PKISettings.CipherPKICfg.CipherCaaSBaseAddress { get { return null; } set { } }
        string CustLib.PKISettings.CipherPKICfg.CipherCaaSAccessToken { get { return null; } set { } }
        protected override void OnSettingsLoaded(object sender, System.Configuration.SettingsLoadedEventArgs e)
        {
            // Mono's Save writes a setting that still holds its default as an empty value;
            // assigning every setting its own value makes Save write the real one.
            foreach (global::System.Configuration.SettingsProperty property in Properties)
                this[property.Name] = this[property.Name];
            BaseLib.FindFilters.FindOrderField.DefaultMatchingMode = DefNamesMatchingMode;
            BaseLib.FindFilters.FindOrderField.ApplyPatternTrim = ApplySearchPatternTrim;

            base.OnSettingsLoaded(sender, e);
        }
    }
}
