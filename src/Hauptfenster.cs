/*
 * Builds the main window: one calvitia map of 64 by 48 cells filling the form, plus a menu strip
 * whose handlers act on it. Datei entries reset the map or pass a chosen file to its load and save
 * methods, in row order or, for the gedreht entries, column order. Werkzeug and Farbe entries
 * write the static calvitia.Werkzeug and calvitia.Select, so they apply to every map instance.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Calvitia
{
    public class Hauptfenster : Form
    {
        calvitia Karte;

        public Hauptfenster()
        {
            MenuStrip Menue = new MenuStrip();
            DateiTSMI Datei = new DateiTSMI();
            ToolStripMenuItem WerkzeugTSMI = new ToolStripMenuItem("Werkzeug");
            ToolStripMenuItem FarbeTSMI = new ToolStripMenuItem("Farbe");

            Karte = new calvitia();
            Karte.Init(64, 48);
            Karte.Dock = DockStyle.Fill;

            Datei.Text = "Datei";
            // Refresh forces an immediate repaint after Reset empties every cell.
            Datei.DropDownItems.Add("Neu", null, delegate { Karte.Reset(); Karte.Refresh(); });
            Datei.DropDownItems.Add("Öffnen...", null, delegate { Oeffnen(false); });
            Datei.DropDownItems.Add("Öffnen (gedreht)...", null, delegate { Oeffnen(true); });
            Datei.DropDownItems.Add("Speichern...", null, delegate { Speichern(false); });
            Datei.DropDownItems.Add("Speichern (gedreht)...", null, delegate { Speichern(true); });

            // Tools are picked by number: Stift 0, Rahmen 2, Linie 3, Pipette 4. StartTests checks
            // this mapping.
            WerkzeugTSMI.DropDownItems.Add("Stift", null, delegate { calvitia.Werkzeug = 0; });
            WerkzeugTSMI.DropDownItems.Add("Rahmen", null, delegate { calvitia.Werkzeug = 2; });
            WerkzeugTSMI.DropDownItems.Add("Linie", null, delegate { calvitia.Werkzeug = 3; });
            WerkzeugTSMI.DropDownItems.Add("Pipette", null, delegate { calvitia.Werkzeug = 4; });

            FarbeTSMI.DropDownItems.Add("Links...", null, delegate { Farbe(0); });
            FarbeTSMI.DropDownItems.Add("Rechts...", null, delegate { Farbe(1); });

            Menue.Items.AddRange(new ToolStripItem[] { Datei, WerkzeugTSMI, FarbeTSMI });
            // The map is added before the menu strip, so the strip, docked to the top by default,
            // is laid out first and the Fill-docked map takes only the space left below it.
            Controls.Add(Karte);
            Controls.Add(Menue);
            MainMenuStrip = Menue;
            Text = "Calvitia";
        }

        void Oeffnen(bool Gedreht)
        {
            OpenFileDialog OFD = new OpenFileDialog();
            if (OFD.ShowDialog() == DialogResult.OK)
            {
                // Disposing the reader also closes the stream from OpenFile, so the file is
                // released even if loading throws.
                using (BinaryReader BR1 = new BinaryReader(OFD.OpenFile()))
                {
                    if (Gedreht)
                        Karte.LadenF(BR1);
                    else
                        Karte.Laden(BR1);
                }
            }
        }

        void Speichern(bool Gedreht)
        {
            SaveFileDialog SFD = new SaveFileDialog();
            if (SFD.ShowDialog() == DialogResult.OK)
            {
                using (BinaryWriter BW1 = new BinaryWriter(SFD.OpenFile()))
                {
                    if (Gedreht)
                        Karte.SpeichernF(BW1);
                    else
                        Karte.Speichern(BW1);
                }
            }
        }

        void Farbe(int Taste) //0 left, 1 right button
        {
            ColorDialog CD = new ColorDialog();
            // Cancelling leaves the button's value unchanged; a picked color is stored with an Add
            // part of 0.
            if (CD.ShowDialog() == DialogResult.OK)
                calvitia.Select[Taste] = calvitia.IntFromColorAdd(CD.Color, 0);
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Hauptfenster());
        }
    }
}
