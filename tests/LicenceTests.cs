/*
 * Drives the licence layer through License2020Mngr, LicenseMngr, MapService and the key and CRC
 * helpers, asserting that every check, dialog action and server request ends refused or not found.
 * Fixtures go into the current user's registry through Store, and Dispose deletes every key the
 * tests may touch after each test, so each starts clean. The "Licence" collection keeps these
 * tests from running in parallel with each other, since they share those keys. The form test
 * drives a modal dialog from a WinForms timer, closing message boxes and clicking buttons through
 * reflection one step per tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActivationKeyCode;
using LicenceServices;
using LicUtility;
using LicUtility.PelvaRia;
using Microsoft.Win32;
using Norrimex.Class.Utility;
using SupportLibrary;
using Xunit;

namespace Tests
{
    // The licence layer as Norrimex joins it (License2020Mngr), against the refusing stand-ins:
    // every job must end refused. The registry is Mono's per-user emulation; keys are removed.
    [Collection("Licence")]
    public class LicenceTests : IDisposable
    {
        /// <summary>
        /// Root for keys that only these tests use, so ACTKeyMng and PelvidorLicServiceSupp can be
        /// pointed at throwaway locations.
        /// </summary>
        const string TestRoot = @"Software\LicenceTests";

        public void Dispose()
        {
            // With false, DeleteSubKeyTree does not throw for an absent key, so cleanup also suits
            // tests that wrote none of these.
            foreach (string k in new[] { License2020Mngr.FILE_REG_PROGRAM_MELBELIX, License2020Mngr.FILE_REG_PROGRAM_CLOUD,
                License2020Mngr.FILE_REG_FIRST_INSTALL_MELBELIX, License2020Mngr.FILE_REG_FIRST_INSTALL_CLOUD, License2020Mngr.ANLIC_KEY, TestRoot })
                Registry.CurrentUser.DeleteSubKeyTree(k, false);
        }

        /// <summary>
        /// Takes alternating name/value pairs; an odd count throws IndexOutOfRangeException when
        /// reading the value for the last name.
        /// </summary>
        static void Store(string csKey, params object[] aNameValue)
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(csKey))
                for (int i = 0; i < aNameValue.Length; i += 2) k.SetValue((string)aNameValue[i], aNameValue[i + 1]);
        }

        /// <summary>
        /// Builds a nine-part dash-separated code whose fourth part is a day number as returned by
        /// ToOADate, so Code(0) carries day 0.
        /// </summary>
        static string Code(long nOleDate) => "1-2-3-" + nOleDate + "-5-6-7-8-9";

        [Fact]
        public void SilentChecksRefuseEvenWithAStoredCode()
        {
            // The stored code carries day 0, long past, so even a present code must not pass any
            // silent check.
            Store(License2020Mngr.FILE_REG_PROGRAM_MELBELIX, "QSerial", "TEST-0001", "QOut", Code(0));
            Assert.False(License2020Mngr.CheckActivation());
            Assert.False(License2020Mngr.CheckActivationSub());
            Assert.False(License2020Mngr.CheckActivationCloud());
            Assert.False(License2020Mngr.CheckActivationCloudSub());
            Assert.False(License2020Mngr.IsMelbelix());
            // The edition last tried is what ActiveVersion names, so the form targets it.
            Assert.Equal(License2020Mngr.eActiveVersion.MelbelixCloudSub, License2020Mngr.ActiveVersion);
            // The licence dialogs' reset (LicenseMngr.ResetLicense) drops the stored code but keeps
            // the first-install key that records the dates and a block.
            Assert.True(Norrimex.Class.LicenseMngr.ResetLicense());
            // OpenSubKey returns null for a missing key, which is how the reset's deletion is
            // observed.
            Assert.Null(Registry.CurrentUser.OpenSubKey(License2020Mngr.FILE_REG_PROGRAM_MELBELIX));
            Assert.NotNull(Registry.CurrentUser.OpenSubKey(License2020Mngr.FILE_REG_FIRST_INSTALL_MELBELIX));
            Assert.False(License2020Mngr.CheckActivation());
        }

        [Fact]
        public void ActivationFormRefusesOnlineManualTransferAndDemo()
        {
            var cMessages = new List<string>();
            string csMachineCode = null, csExpiry = null;
            int nStep = 0;
            bool bBusy = false;
            Action<ActivationFrm> Step = null;
            // A WinForms timer ticks on the UI thread inside the dialog's modal loop, so the test
            // can act while ShowActivationForm blocks.
            var cTimer = new Timer { Interval = 50 };
            cTimer.Tick += (s, e) =>
            {
                // Any open form other than the activation form is treated as a message box: its
                // text is recorded and it is closed before another step runs.
                Form cBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is ActivationFrm));
                if (cBox != null) { cMessages.Add(BoxText(cBox)); cBox.Close(); return; }
                var cForm = Application.OpenForms.OfType<ActivationFrm>().FirstOrDefault();
                // bBusy stops a second step from being posted while one is pending, so nStep
                // advances once per completed step.
                if (cForm == null || bBusy) return;
                bBusy = true;
                // Posted, so that the tick ends before a click opens a message box (Mono does not
                // re-enter a timer's tick).
                cForm.BeginInvoke((Action)(() => { Step(cForm); bBusy = false; }));
            };
            Step = cForm =>
            {
                // nStep rises by one per step; the default branch presses exit and stops the
                // timer, which lets ShowActivationForm return.
                switch (nStep++)
                {
                    case 0:
                        csExpiry = Field<Label>(cForm, "m_lbDemoExpireData").Text;
                        Assert.Equal(License2020Mngr.MELBELIX, Field<Label>(cForm, "m_lblTitle").Text);
                        cForm.SetTxtSerial("TEST-0001");
                        Raise(cForm, "m_cmdSearchPrice");            // online activation
                        break;
                    case 1: Raise(cForm, "m_cmdRecordLicenseData"); break;   // manual: shows the machine code
                    case 2:
                        csMachineCode = Field<TextBox>(cForm, "m_txtCalcKey").Text;
                        Field<TextBox>(cForm, "m_txtUserCode").Text = Code(0);
                        Raise(cForm, "m_cmdRecordLicenseData");      // manual: typed code
                        break;
                    case 3: Raise(cForm, "m_cmdInversePrice"); break;        // licence transfer
                    case 4: Raise(cForm, "m_cmdDemo"); break;                // back to demo
                    default: Raise(cForm, "m_cmdEsci"); cTimer.Stop(); break;
                }
            };
            cTimer.Start();
            // Running CheckActivation first leaves ActiveVersion on the edition it tried, which
            // the form's title then shows as MELBELIX.
            License2020Mngr.CheckActivation();
            bool bValid = License2020Mngr.ShowActivationForm();
            // Disposing the timer once the dialog returns keeps further ticks from reaching later
            // tests.
            cTimer.Dispose();

            Assert.False(bValid);
            Assert.Equal(string.Empty, csExpiry);
            // StringTable holds no texts, so the machine code (LicCalcCode) cannot be built: each
            // request ends in the form's own error path, and no code is accepted.
            Assert.Equal(string.Empty, csMachineCode);
            Assert.Equal(5, cMessages.Count);
            Assert.StartsWith(ActivationKeyMsg.GetMessageInvalidCode(), cMessages[0]);
            Assert.StartsWith(ActivationKeyMsg.GetMessageInvalidCode(), cMessages[4]);
            Assert.DoesNotContain(ActivationKeyMsg.GetMessageUnlockingOk(), cMessages);
            Assert.DoesNotContain(ActivationKeyMsg.GetMessageResetOk(), cMessages);
            // Only the serial is kept; no activation code is stored for the program.
            Assert.Equal("TEST-0001", Registry.CurrentUser.OpenSubKey(License2020Mngr.ANLIC_KEY).GetValue("QSerial"));
            // The ?. lets a missing program key count the same as a key with no stored code.
            Assert.Null(Registry.CurrentUser.OpenSubKey(License2020Mngr.FILE_REG_PROGRAM_MELBELIX)?.GetValue("QOut"));
        }

        [Fact]
        public void LoginAndActivateIsRefused()
        {
            string csError;
            // With no LicenceServer running, the call fails with the no-Internet message before
            // any login is checked.
            Assert.Equal(StatuseStatus.Error, License2020Mngr.ActiveMelbelix("user@example.it", "pw", out csError));
            Assert.Equal("No Internet access", csError);
            using (var cServer = new LicenceServer())
            {
                // Inside the server's scope the request reaches GetPersonByLoginPassword, and the
                // login is rejected there.
                Assert.Equal(StatuseStatus.Error, License2020Mngr.ActiveMelbelix("user@example.it", " pw ", out csError));
                Assert.Equal("Invalid Login!", csError);
                Assert.Contains("GetPersonByLoginPassword", cServer.Operations);
            }
            // AnLoginAndActiveDlg.ValidateForm's e-mail rule.
            Assert.False(Utilities.IsValidEmail(""));
            Assert.False(Utilities.IsValidEmail("user"));
            // A trailing word after the address makes it invalid, so the whole string must be an
            // address.
            Assert.False(Utilities.IsValidEmail("user@example.it x"));
            Assert.True(Utilities.IsValidEmail("user@example.it"));
        }

        [Fact]
        public void CustomerQueriesAndKeyChecksAnswerNotFound()
        {
            using (new LicenceServer())
            {
                // Lookups fail in three forms: an exception carrying the server's error text, a
                // null client, or a status other than success.
                Assert.Equal("Custom Error: NO_ITEM_FIND", Assert.Throws<Exception>(() => MapService.GetProductByCodAttivazione("4184")).Message);
                Assert.Null(MapService.GetClienteBySeriale("TEST-0001"));
                Assert.Throws<Exception>(() => MapService.GetProductsByCodeCliente(1));
                var cEvriLix = new norneVel();
                string csMess;
                LicUtility.evriLix.ProductsObj cProducts;
                LicUtility.evriLix.ClienteObj cCliente;
                Assert.False(cEvriLix.GetProdotti(out cProducts, out csMess));
                Assert.Equal(LicStatus.eStatus.GENERIC_ERROR, cEvriLix.GetClienteBySeriale("TEST-0001", out cCliente, out csMess));
                Assert.Equal(LicStatus.eStatus.INVALID_COD_CLIENTE, cEvriLix.GetClienteByCodExt("x", out cCliente, out csMess));
                // The hardware-key check and ACTKeyMng's activation also fail while the server is
                // up.
                Assert.False(PelvidorSentinelKey.IsHardwareKeyActive("TEST-0001", "4184", "0"));
                LicUtility.LicService.LicenseObj cLicense;
                Assert.NotEqual(LicStatus.eStatus.SUCCESS, new ACTKeyMng().ActivateLicense(1, "4184", out cLicense, out csMess));
            }
            string csKeyId, csKeyMess;
            // These run after the server is disposed; the two checks given TestRoot paths find no
            // stored code there and refuse.
            Assert.False(PelvidorSentinelKey.RetrieveIdHrdKey(out csKeyId, out csKeyMess));
            Assert.False(ActivationkeyCode.EutronModule.ChechKey(0, 1));
            Assert.False(new ACTKeyMng(TestRoot + @"\Reg", TestRoot + @"\First").IsEnabled());
            Assert.False(MasterActivationKeyCode.EutronModule.CheckActivation(0, 1, new MPProduct(), TestRoot + @"\Reg", TestRoot + @"\First"));
        }

        [Fact]
        public void ClockSetBackBlocksForGood()
        {
            // Fixture: code expiry 30 days ahead, ValueA 10 days back, ValueB 5 days ahead of
            // today, which the test's name reads as a clock set back, and ValueC 2.
            long nToday = (long)DateTime.Today.ToOADate();
            Store(TestRoot + @"\Reg", "Codice", "4184-1-" + (nToday + 30) + "-A-B-C");
            Store(TestRoot + @"\First", "ValueA", nToday - 10, "ValueB", nToday + 5, "ValueC", 2L);
            var cKey = new ACTKeyMng(TestRoot + @"\Reg", TestRoot + @"\First");
            Assert.False(cKey.IsEnabled());
            // After the refusal ValueC has dropped from 2 to 1, so IsEnabled writes to the
            // first-install key.
            Assert.Equal(1L, Convert.ToInt64(Registry.CurrentUser.OpenSubKey(TestRoot + @"\First").GetValue("ValueC")));
            // Moving ValueB back to today removes the future date, yet IsEnabled still refuses:
            // the block stays.
            Store(TestRoot + @"\First", "ValueB", nToday);
            Assert.False(cKey.IsEnabled());
        }

        [Fact]
        public void ExpiredOrWrongCodesAreRefused()
        {
            const string csFirst = TestRoot + @"\First", csProg = TestRoot + @"\Prog";
            // The code's day is yesterday, so the licence counts as expired.
            Store(csProg, "QSerial", "TEST-0001", "QOut", Code((long)DateTime.Today.ToOADate() - 1));
            var cLic = new PelvidorLicServiceSupp("4184", false);
            // IsLicScaduta and IsEnabled take the first-install key then the program key; IsDemo
            // takes them in the opposite order.
            Assert.True(cLic.IsLicScaduta(csFirst, csProg));
            Assert.False(cLic.IsEnabled(csFirst, csProg));
            Assert.True(cLic.IsDemo(csProg, csFirst));
            // The CRC the 007 codes carry: CRC-CCITT (0xFFFF), e.g. 29B1 for "123456789".
            string csCrc;
            Assert.True(new ACTKeyMng().CalcCRC("123456789", out csCrc));
            Assert.Equal("29B1", csCrc);
            // CrcTable returns the same checksum as a ulong that CalcCRC gives as four hex digits.
            Assert.Equal(0x29B1ul, new CRCTool(CRCCode.CRC_CCITT).CrcTable(System.Text.Encoding.ASCII.GetBytes("123456789")));
        }

        /// <summary>
        /// Reads an instance field by name, private ones included; GetField returns null for an
        /// unknown name, so a renamed control surfaces as NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string csName) =>
            (T)o.GetType().GetField(csName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        // Raises the button's Click as a click does, hidden buttons included.
        static void Raise(Form cForm, string csButton) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Button>(cForm, csButton), new object[] { EventArgs.Empty });

        // The text of a message box (Mono's MessageBoxForm keeps it in a private field).
        static string BoxText(Form cBox) =>
            cBox.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(cBox))
                .FirstOrDefault(t => t != null && t != cBox.Text) ?? string.Empty;
    }
}
