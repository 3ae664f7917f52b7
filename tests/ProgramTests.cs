using System;
using System.Windows.Forms;
using ElreNor;
using WinFormUITest_One;
using Xunit;

namespace WinFormUITest.Tests
{
    public class ProgramTests : IDisposable
    {
        const int WM_KEYDOWN = 0x100;
        readonly FrmMain main = new FrmMain();
        readonly Language lan;
        Advanced dialog;

        public ProgramTests()
        {
            lan = FrmMain.FrmMy.currentlan;
            main.Show();
        }

        public void Dispose()
        {
            main.Dispose();
        }

        MyTextBox KeyBox(int keyTag)
        {
            return Ui.Find<MyTextBox>(main, "magicTextBox" + keyTag);
        }

        /// <summary>Clicks the key's box, which opens its dialog, and runs the steps in it.</summary>
        void OpenKey(int keyTag, params Action[] steps)
        {
            Action[] all = new Action[steps.Length + 1];
            all[0] = () => dialog = Advanced.AdvancedParam;
            steps.CopyTo(all, 1);
            Ui.Modal(() => Ui.Call(KeyBox(keyTag), "OnClick", EventArgs.Empty), all);
        }

        T Get<T>(string name) where T : Control
        {
            return Ui.Find<T>(dialog, name);
        }

        void Click(string name)
        {
            Get<Button>(name).PerformClick();
        }

        int Selected(string list)
        {
            return Get<MyComboBox>(list).SelectedIndex;
        }

        [Fact]
        public void MainWindowShowsEachKeyWithItsFunctionAndCloses()
        {
            Assert.IsAssignableFrom<FormCtrl>(main);
            Assert.Equal(new System.Drawing.Size(850, 640), main.Size);
            string[] names = { lan.LanMLeft, lan.LanMRight, lan.LanMMiddle, lan.Lan4Key, lan.Lan5Key, lan.LanTLeft, lan.LanTRight };
            for (int keyTag = 0; keyTag < names.Length; keyTag++)
                Assert.Equal(names[keyTag], KeyBox(keyTag).Text);

            Ui.Find<CloseButton>(main, "closeButton1").PerformClick();
            Assert.True(main.IsDisposed || !main.Visible);
        }

        [Fact]
        public void KeyDialogShowsTheTextsAndPreselectsTheKeysFunction()
        {
            OpenKey(3, () =>
            {
                Assert.Equal(lan.LanStart, Get<Button>("btnStart").Text);
                Assert.Equal(lan.LanEnd, Get<Button>("btnStop").Text);
                Assert.Equal(lan.LanBasicComm, Get<Label>("labBasic").Text);
                Assert.Equal(lan.LanSetupADFeature, Get<Label>("labTitle").Text);
                Assert.Equal(8, Get<MyComboBox>("comboBoxMouse").Items.Count);
                Assert.Equal(lan.LanSave, Get<MyComboBox>("comboBoxBasic").Items[9]);
                Assert.Equal(lan.LanZoomOut, Get<MyComboBox>("comboBoxExOrder").Items[6]);
                Assert.Equal(lan.LanMMute, Get<MyComboBox>("comboBoxMedia").Items[6]);
                Assert.Equal(4, Selected("comboBoxMouse"));
                Assert.Equal(-1, Selected("comboBoxBasic"));
                Assert.Equal(-1, Selected("comboBoxExOrder"));
                Assert.Equal(-1, Selected("comboBoxMedia"));
            });
        }

        [Fact]
        public void EachRangeOfDataPreselectsItsList()
        {
            var cases = new[] { Tuple.Create(25, "comboBoxExOrder", 5), Tuple.Create(43, "comboBoxMedia", 3), Tuple.Create(69, "comboBoxBasic", 9) };
            foreach (var c in cases)
            {
                main.ReveAdvancedData(c.Item1, 0, new System.Collections.ArrayList());
                OpenKey(0, () =>
                {
                    Assert.Equal(c.Item3, Selected(c.Item2));
                    Assert.Equal(-1, Selected("comboBoxMouse"));
                });
            }
        }

        [Fact]
        public void ChosenFunctionIsRecordedAndShownForTheKey()
        {
            OpenKey(1, () => Get<MyComboBox>("comboBoxExOrder").SelectedIndex = 2, () => Click("hookButton1"));
            Assert.Equal(lan.LanResManage, KeyBox(1).Text);
            Assert.Equal(lan.LanMMiddle, KeyBox(2).Text);

            OpenKey(1, () => Assert.Equal(2, Selected("comboBoxExOrder")),
                () => Get<MyComboBox>("comboBoxMedia").SelectedIndex = 6, () => Click("halfRoundButton1"));
            Assert.Equal(lan.LanResManage, KeyBox(1).Text);

            OpenKey(1, () => Assert.Equal(2, Selected("comboBoxExOrder")), () => Get<MyComboBox>("comboBoxMedia").SelectedIndex = 6);
            Assert.Equal(lan.LanMMute, KeyBox(1).Text);
        }

        [Fact]
        public void PickingInOneListClearsTheOthers()
        {
            OpenKey(0, () =>
            {
                Get<MyComboBox>("comboBoxBasic").SelectedIndex = 1;
                Assert.Equal(-1, Selected("comboBoxMouse"));
                Get<MyComboBox>("comboBoxMedia").SelectedIndex = 0;
                Assert.Equal(-1, Selected("comboBoxBasic"));
                Get<MyComboBox>("comboBoxExOrder").SelectedIndex = 3;
                Assert.Equal(-1, Selected("comboBoxMedia"));
                Assert.Equal(3, Selected("comboBoxExOrder"));
            });
            Assert.Equal(lan.LanRun, KeyBox(0).Text);
        }

        [Fact]
        public void RecordedKeysBecomeTheKeysMacro()
        {
            OpenKey(2, () =>
            {
                Click("btnStart");
                Assert.Equal("", Get<MyTextBox>("txboxKeyOrder").Text);
                Assert.False(Get<MyComboBox>("comboBoxBasic").Enabled);
                Assert.Equal(-1, Selected("comboBoxMouse"));
                Ui.Post(dialog, WM_KEYDOWN, (int)Keys.A);
                Ui.Post(dialog, WM_KEYDOWN, (int)Keys.B);
            }, () =>
            {
                Assert.Equal("[A][B]", Get<MyTextBox>("txboxKeyOrder").Text);
                Click("btnStop");
                Assert.True(Get<MyComboBox>("comboBoxBasic").Enabled);
                Click("hookButton1");
            });
            Assert.Equal(lan.LanKeyMacro, KeyBox(2).Text);

            OpenKey(2, () =>
            {
                Assert.Equal("[A][B]", Get<MyTextBox>("txboxKeyOrder").Text);
                Assert.Equal(-1, Selected("comboBoxMouse"));
            });
            Assert.Equal(lan.LanKeyMacro, KeyBox(2).Text);
        }

        [Fact]
        public void SecondRecordingReplacesTheFirst()
        {
            foreach (Keys key in new[] { Keys.A, Keys.C })
            {
                OpenKey(2, () => { Click("btnStart"); Ui.Post(dialog, WM_KEYDOWN, (int)key); }, () => Click("btnStop"));
            }
            OpenKey(2, () => Assert.Equal("[C]", Get<MyTextBox>("txboxKeyOrder").Text));
        }

        [Fact]
        public void ClosingWithNothingPickedKeepsTheKeysFunction()
        {
            OpenKey(4, () => Click("btnStart"), () => Click("btnStop"));
            Assert.Equal(lan.Lan5Key, KeyBox(4).Text);
        }

        [Fact]
        public void HelpButtonOpensHelp()
        {
            Form help = null;
            OpenKey(0, () => Ui.Modal(() => Click("BtnHelp"), () => help = Application.OpenForms[Application.OpenForms.Count - 1]));
            Assert.IsType<WinFormUITest_One.Help>(help);
            Assert.Equal(lan.LanHelp, help.Text);
        }
    }
}
