/*
 * Prints item labels from OLD_DetailsForm to a printer reached through the PRINTER_PORT setting
 * and checks the ZPL that arrives. It also checks the messages for a missing row and an
 * unreachable printer, and fills a template file directly. Run opens the form and collects message
 * box texts while a test action runs. Search looks an item up, and PrintLabels answers the copies
 * dialog. PrinterOnPort owns the port folder, the environment variable and, when asked, a running
 * SerialPrinter; its WaitForLabels polls the file that printer writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Inventory;
using Pelmevia.Mobile.Resources;
using Printer;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Printing item labels through OLD_DetailsForm (Item > Print Label) on the printer stand-in, the program logged on
    /// as admin, and the ZPL template it fills.
    /// </summary>
    public class PrintLabelsTests
    {
        [Fact]
        public void TwoCopiesOfTheChosenItemsLabelReachThePrinterWithItsDescriptionLocationAndNumber()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            using (PrinterOnPort printer = new PrinterOnPort(true))
            {
                List<string> messages = Run(form =>
                {
                    Search(form, "WIDGET-100");
                    TestSupport.Field<ListView>(form, "SearchListView").Items[0].Selected = true;
                    PrintLabels(form, 2);
                });

                Assert.Empty(messages);
                string sOutput = printer.WaitForLabels(2);
                // Each field must appear once per copy: the description and the location at their
                // own positions, and the item number as barcode data. The carets are escaped
                // because ^ is a regex anchor.
                Assert.Equal(2, Regex.Matches(sOutput, @"\^FT310,100\^AOI\^FDWidget\^FS").Count);
                Assert.Equal(2, Regex.Matches(sOutput, @"\^FT235,90\^AOI,34,22\^FDA-01\^FS").Count);
                Assert.Equal(2, Regex.Matches(sOutput, @"\^FD>:WIDGET-100\^FS").Count);
                // No #-delimited placeholder is left unfilled in the printed output.
                Assert.DoesNotContain("#", sOutput);
            }
        }

        [Fact]
        public void PrintLabelAsksForARowFirstAndSaysWhenThePrinterCannotBeReached()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            using (PrinterOnPort printer = new PrinterOnPort(false))
            {
                List<string> messages = Run(form =>
                {
                    Search(form, "WIDGET-100");
                    // Print Label before any row is selected gives the item-needed message. The
                    // later print, with a row selected, gives the connect-failed message because
                    // no printer runs.
                    TestSupport.Click(form, "PrintLabelButton_Click");
                    TestSupport.Field<ListView>(form, "SearchListView").Items[0].Selected = true;
                    PrintLabels(form, 1);
                });

                Assert.Equal(new[] { WtLanguageStrings.MOBILEINVENTORY_PPC_PRINT_LABEL_ITEM_NEEDED, WtLanguageStrings.MOBILEINVENTORY_PPC_PRINTER_CONNECT_FAILED }, messages);
            }
        }

        [Fact]
        public void TheTemplateFromAFileFillsTheFieldsItsHeadNames()
        {
            string sTemplateFile = Path.GetTempFileName();
            try
            {
                // The lines before the first blank line name the placeholders to fill, and the
                // rest is the label body.
                File.WriteAllText(sTemplateFile, "#DESC#\n#ITEMNUMBER#\n\n^XA\n^FD#DESC#^FS\n^FD#ITEMNUMBER#^FS^FD#LOT#^FS\n^XZ\n");
                WtPrinterZPLTemplate template = new WtPrinterZPLTemplate();
                template.LoadTemplate(sTemplateFile);
                template.Reload();
                template.SetValue("#DESC#", "Widget");
                template.SetValue("#ITEMNUMBER#", "WIDGET-100");
                template.SetValue("#LOT#", "LOT-A1");
                // #LOT# stays as it is because the head does not name it. The newline right after
                // ^XA is dropped, while the later ones are kept.
                Assert.Equal("^XA^FDWidget^FS\n^FDWIDGET-100^FS^FD#LOT#^FS\n^XZ\n", template.GetString());
            }
            finally
            {
                File.Delete(sTemplateFile);
            }
        }

        /// <summary>Opens OLD_DetailsForm as MainForm does and runs whileShown on it; the message boxes shown.</summary>
        static List<string> Run(Action<OLD_DetailsForm> whileShown)
        {
            List<string> messages = null;
            using (OLD_DetailsForm details = new OLD_DetailsForm())
            {
                TestSupport.WhenShown<OLD_DetailsForm>(form =>
                {
                    // Only messages raised inside whileShown are collected; the Close click comes
                    // after.
                    messages = TestSupport.CloseMessageBoxes(() => whileShown(form));
                    TestSupport.Click(form, "CloseButton_Click");
                }, () => details.ShowDialog());
            }
            return messages;
        }

        /// <summary>Types the item number and leaves the field (its primary location fills in), then presses Inventory.</summary>
        static void Search(OLD_DetailsForm form, string sItemNumber)
        {
            TextBox item = TestSupport.Field<TextBox>(form, "ItemEdit");
            item.Text = sItemNumber;
            // The validating handler is called directly, because no focus change happens here.
            TestSupport.Call(form, "ItemEdit_Validating", item, new CancelEventArgs());
            TestSupport.Click(form, "OKButton_Click");
        }

        /// <summary>Presses Print Label and answers the copies dialog with nCopies and OK.</summary>
        static void PrintLabels(OLD_DetailsForm form, int nCopies)
        {
            TestSupport.WhenShown<PrintLabelsAskCopies>(dialog =>
            {
                // NumericUpDown throws if Value falls outside its Minimum and Maximum.
                TestSupport.Field<NumericUpDown>(dialog, "nudCopy").Value = nCopies;
                TestSupport.Click(dialog, "btnOK_Click");
            }, () => TestSupport.Click(form, "PrintLabelButton_Click"));
        }

        /// <summary>
        /// The printer port setting (PRINTER_PORT) pointed at a fresh folder, with the printer stand-in running on it
        /// or not (unreachable). Dispose stops the printer, clears the setting and deletes the folder.
        /// </summary>
        sealed class PrinterOnPort : IDisposable
        {
            /// <summary>
            /// A random name under the temp folder, so each instance gets its own port file and
            /// output file.
            /// </summary>
            readonly string m_sFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            readonly SerialPrinter m_printer;

            public PrinterOnPort(bool bRunning)
            {
                Directory.CreateDirectory(m_sFolder);
                string sPort = Path.Combine(m_sFolder, "ttyPRN");
                // The variable is process-wide, so Dispose clears it.
                Environment.SetEnvironmentVariable("PRINTER_PORT", sPort);
                // With bRunning false, m_printer stays null and nothing runs on the port path, so
                // printing cannot connect.
                if (bRunning)
                {
                    m_printer = new SerialPrinter(sPort, Path.Combine(m_sFolder, "labels.zpl"));
                    m_printer.Start();
                }
            }

            /// <summary>What the printer received once it holds nLabels labels (^XA ... ^XZ), waiting up to 5 seconds.</summary>
            public string WaitForLabels(int nLabels)
            {
                string sOutput = "";
                // 50 rounds of 100 ms make the 5 seconds. Each ^XZ ends one label, so with nLabels
                // 2 the loop stops once the second appears. On timeout the partial output is
                // returned and the caller's counts fail.
                for (int i = 0; i < 50 && Regex.Matches(sOutput, @"\^XZ").Count < nLabels; i++)
                {
                    Thread.Sleep(100);
                    // The output file may not exist yet, and then the output so far is taken as
                    // empty.
                    sOutput = File.Exists(m_printer.OutputFile) ? File.ReadAllText(m_printer.OutputFile) : "";
                }
                return sOutput;
            }

            public void Dispose()
            {
                if (m_printer != null)
                {
                    // Stopped before the folder it writes to is deleted below.
                    m_printer.Stop();
                }
                Environment.SetEnvironmentVariable("PRINTER_PORT", null);
                Directory.Delete(m_sFolder, true);
            }
        }
    }
}
