/*
 * Fills the Authentication tab once and switches the role buttons in turn, reading back the user
 * objects the form builds for each kind of service. The text boxes keep their values across the
 * switches. The role alone therefore decides which fields each object carries and which boxes are
 * enabled.
 */
using System.Windows.Forms;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;
using Xunit;
using P2PUser = HIPS.P2P.Service.Contract.Common.DTO.UserIdentity;
using ServiceUser = HIPS.ServiceContracts.Common.DTO.UserIdentity;

namespace HIPS.DemoHarness.Tests
{
    /// <summary>
    /// The acting user of the Authentication tab, as the other tabs send it: for the HIPS services and data access, the
    /// P2P services and the version 2 contracts, in each of the three roles.
    /// </summary>
    public class UserTests
    {
        [Fact]
        public void EachRoleSendsTheFieldsItIsIdentifiedBy()
        {
            using (var form = Window.Form())
            {
                // A three-word name is used so the split into given names and family name can be
                // seen.
                Window.Control<TextBox>(form, "NameTextBox").Text = "Mary Anne Jones";
                Window.Control<TextBox>(form, "LoginTextBox").Text = "mjones";
                Window.Control<TextBox>(form, "DomainTextBox").Text = "lgh.health.example";
                Window.Control<TextBox>(form, "HpiITextBox").Text = "8003612000000184";
                var hospitals = Window.Control<ComboBox>(form, "cmbAccessingHpio");
                hospitals.Items.Add(new Hospital { HpiO = "8003621111111111" });
                hospitals.SelectedIndex = 0;
                Window.Control<RadioButton>(form, "InteractiveUserButton").Checked = true;

                var local = (UserDetails)Window.Call(form, "GetUser");
                var p2pLocal = (P2PUser.LocalUser)Window.Call(form, "GetP2PUser");
                // The interactive user maps to the Local role, identified by login, domain and
                // full name.
                Assert.Equal(new object[] { UserRole.Local, "mjones", "lgh.health.example", "Mary Anne Jones" }, new object[] { local.Role, local.Login, local.Domain, local.Name });
                // The P2P user splits the name at its last space, giving two given names and one
                // family name, and takes the accessing HPI-O from the selected hospital.
                Assert.Equal(new[] { "mjones", "lgh.health.example", "Mary Anne", "Jones", "8003621111111111" },
                    new[] { p2pLocal.Login, p2pLocal.Domain, p2pLocal.GivenNames, p2pLocal.FamilyName, p2pLocal.AccessingHpio });
                // An interactive user is identified by domain, not by HPI-I, so only the domain
                // box is open.
                Assert.True(Window.Control<TextBox>(form, "DomainTextBox").Enabled && !Window.Control<TextBox>(form, "HpiITextBox").Enabled);

                Window.Control<RadioButton>(form, "HealthProviderIndividualButton").Checked = true;
                var provider = (UserDetails)Window.Call(form, "GetUser");
                var serviceProvider = (ServiceUser.ProviderUser)Window.Call(form, "GetServiceUser");
                // A provider is identified by HPI-I, which the version 2 provider user carries
                // along with the split name and the accessing HPI-O.
                Assert.Equal(new object[] { UserRole.Provider, "8003612000000184" }, new object[] { provider.Role, provider.HpiI });
                Assert.Equal(new[] { "8003612000000184", "Mary Anne", "Jones", "8003621111111111" },
                    new[] { serviceProvider.HpiI, serviceProvider.GivenNames, serviceProvider.FamilyName, serviceProvider.AccessingHpio });
                // Login is closed for a provider, since the HPI-I identifies them.
                Assert.False(Window.Control<TextBox>(form, "LoginTextBox").Enabled);

                Window.Control<RadioButton>(form, "AuthorisedEmployeeButton").Checked = true;
                var employee = (UserDetails)Window.Call(form, "GetUser");
                var serviceEmployee = (ServiceUser.ResponsibleUser)Window.Call(form, "GetServiceUser");
                // An authorised employee's user id is the login. The version 2 responsible user
                // carries the login as its identifier and the unsplit name.
                Assert.Equal(new object[] { UserRole.AuthorisedEmployee, "mjones" }, new object[] { employee.Role, employee.AuthorisedEmployeeUserId });
                Assert.Equal(new[] { "mjones", "Mary Anne Jones" }, new[] { serviceEmployee.Identifier, serviceEmployee.Name });
                // For this role the P2P side also sends a responsible user rather than a local
                // one.
                Assert.IsType<P2PUser.ResponsibleUser>(Window.Call(form, "GetP2PUser"));
            }
        }
    }
}
