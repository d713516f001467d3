/*
 * A dialog for editing which credentials each official role holds. It loads the role list and the
 * full credential list from the service once. Selecting a role fetches that role's granted
 * credential ids and checks the matching items under the _loading guard. Any later check change
 * goes straight to EnableCredential or DisableCredential, with no save step. Every service call
 * blocks the UI thread until it returns.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelnoLix;
using ModelLayer;
using ProxyService;

namespace BaseLib.RoleEditor
{
    /// <summary>
    /// Ролі посадових осіб (ліворуч) і всі повноваження (праворуч); позначка вмикає повноваження
    /// вибраній ролі на сервісі, зняття позначки вимикає
    /// </summary>
    public class RoleCredentialForm : Form
    {
        private Label labelRoles;
        private ListBox listRoles;
        private Label labelCredentials;
        private CheckedListBox listCredentials;
        private Label labelDescription;
        private Button btnClose;

        /// <summary>
        /// Позначки ставить програма (читання прав ролі), а не оператор
        /// </summary>
        private bool _loading;

        public RoleCredentialForm()
        {
            InitializeComponent();

            var service = DataSetPager.Service;
            var roles = service.GetOfficialRoleList().AsTask().GetAwaiter().GetResult();
            var credentials = service.GetCredentials().AsTask().GetAwaiter().GetResult();
            // Credentials must be in the list before a role is selected, because selecting a role
            // fires listRoles_SelectedIndexChanged, and that handler checks existing items.
            listCredentials.Items.AddRange(credentials ?? new Credential[0]);
            listRoles.Items.AddRange(roles ?? new OfficialRole[0]);
            // With an empty role list nothing is selected, so the handler does not run here.
            if (listRoles.Items.Count > 0)
                listRoles.SelectedIndex = 0;
        }

        private OfficialRole SelectedRole
        {
            get { return (OfficialRole)listRoles.SelectedItem; }
        }

        private void listRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            var role = SelectedRole;
            labelDescription.Text = role?.Description;
            // Порожній перелік приходить від сервісу як null
            var granted = role == null ? new int[0]
                : DataSetPager.Service.GetOfficialRoleCredentials(role.OfficialRoleId).AsTask().GetAwaiter().GetResult() ?? new int[0];
            // SetItemChecked raises ItemCheck. The flag makes listCredentials_ItemCheck ignore
            // these programmatic checks, so they are not sent to the service.
            _loading = true;
            try
            {
                for (int i = 0; i < listCredentials.Items.Count; i++)
                    listCredentials.SetItemChecked(i, granted.Contains(((Credential)listCredentials.Items[i]).CredentialId.Value));
            }
            finally
            {
                // It is reset in finally, so a failure while checking items cannot leave later
                // user clicks ignored.
                _loading = false;
            }
            // With no role selected, the list is disabled, so no credential can be toggled without
            // a role.
            listCredentials.Enabled = role != null;
        }

        private void listCredentials_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_loading)
                return;
            var credential = (Credential)listCredentials.Items[e.Index];
            var request = new IMelnoLix.CredentialRequest(SelectedRole.OfficialRoleId, credential.CredentialId.Value);
            // ItemCheck fires before the item changes, so NewValue is the state the user asked
            // for. Checked enables the credential for the role, and anything else disables it.
            if (e.NewValue == CheckState.Checked)
                DataSetPager.Service.EnableCredential(request).AsTask().GetAwaiter().GetResult();
            else
                DataSetPager.Service.DisableCredential(request).AsTask().GetAwaiter().GetResult();
        }

        private void InitializeComponent()
        {
            // Розмір вікна до додавання елементів, прив'язаних до його країв
            ClientSize = new Size(596, 369);
            labelRoles = new Label { Location = new Point(12, 9), Size = new Size(240, 18), Text = "Ролі посадових осіб:" };
            listRoles = new ListBox
            {
                Name = "listRoles", Location = new Point(12, 30), Size = new Size(240, 290), DisplayMember = "RoleName",
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left, IntegralHeight = false
            };
            listRoles.SelectedIndexChanged += listRoles_SelectedIndexChanged;
            labelCredentials = new Label { Location = new Point(264, 9), Size = new Size(300, 18), Text = "Повноваження ролі:" };
            listCredentials = new CheckedListBox
            {
                Name = "listCredentials", Location = new Point(264, 30), Size = new Size(320, 290), DisplayMember = "CredentialName",
                CheckOnClick = true, IntegralHeight = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            listCredentials.ItemCheck += listCredentials_ItemCheck;
            labelDescription = new Label
            {
                Name = "labelDescription", Location = new Point(12, 328), Size = new Size(480, 32),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            btnClose = new Button
            {
                Name = "btnClose", Text = "Закрити", DialogResult = DialogResult.Cancel, Location = new Point(509, 332), Size = new Size(75, 25),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right
            };

            Controls.AddRange(new Control[] { labelRoles, listRoles, labelCredentials, listCredentials, labelDescription, btnClose });
            CancelButton = btnClose;
            MinimumSize = new Size(450, 250);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Повноваження ролей";
        }
    }
}
