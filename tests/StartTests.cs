/*
 * Checks the window's startup state and menu wiring, and the map's Init, resize and Reset, reading
 * cells back through Karte.Zellen.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Calvitia.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Finds an entry through MainMenuStrip by menu and entry text. Single throws if a text
        /// matches no item or several, so a renamed or duplicated entry fails the test.
        /// </summary>
        static ToolStripItem Eintrag(Hauptfenster H, string Menue, string Text)
        {
            ToolStripMenuItem M = H.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == Menue);
            return M.DropDownItems.OfType<ToolStripMenuItem>().Single(e => e.Text == Text);
        }

        [Fact]
        public void Hauptfenster_HaeltLeereKarteUndDateiMenue()
        {
            using (Hauptfenster H = new Hauptfenster())
            {
                calvitia K = H.Controls.OfType<calvitia>().Single();
                Assert.Equal(DockStyle.Fill, K.Dock);
                Assert.Equal(Enumerable.Repeat(Karte.Leer, 64 * 48), Karte.Zellen(K));
                Assert.IsType<DateiTSMI>(H.MainMenuStrip.Items[0]);
                Assert.Equal("Datei", H.MainMenuStrip.Items[0].Text);
            }
        }

        [Fact]
        public void Menues_NeuLeertDieKarte_WerkzeugWaehlt()
        {
            using (Hauptfenster H = new Hauptfenster())
            {
                calvitia K = H.Controls.OfType<calvitia>().Single();
                uint[] W = new uint[24];
                // Twelve pairs of 256 cells give 3072 = 64 * 48, so the whole map holds 7 before
                // Neu is clicked.
                for (int i = 0; i < 12; i++)
                {
                    W[2 * i] = 0xC00000FE; //256 cells of the next word
                    W[2 * i + 1] = 7;
                }
                K.Laden(Karte.Woerter(W));
                Eintrag(H, "Datei", "Neu").PerformClick();
                Assert.Equal(Enumerable.Repeat(Karte.Leer, 64 * 48), Karte.Zellen(K));

                string[] Namen = { "Stift", "Rahmen", "Linie", "Pipette" };
                sbyte[] Werte = { 0, 2, 3, 4 };
                // Going from Pipette back to Stift makes each click replace the value set by the
                // one before, and leaves Werkzeug at 0 afterwards.
                for (int i = Namen.Length - 1; i >= 0; i--)
                {
                    Eintrag(H, "Werkzeug", Namen[i]).PerformClick();
                    Assert.Equal(Werte[i], calvitia.Werkzeug);
                }
            }
        }

        [Fact]
        public void Init_GibtLeereZellenUndTastenVorgaben()
        {
            Karte K = new Karte();
            // A nonzero right-button value set beforehand shows that Init overwrites Select: empty
            // for the left button, 0 for the right.
            calvitia.Select[1] = 5;
            K.Init(3, 2);
            Assert.Equal(Enumerable.Repeat(Karte.Leer, 6), Karte.Zellen(K));
            Assert.Equal(new[] { Karte.Leer, 0 }, calvitia.Select);
        }

        [Fact]
        public void Resize_BehaeltZellenDieNochPassen()
        {
            Karte K = new Karte();
            K.Init(3, 2);
            K.Laden(Karte.Woerter(1, 2, 3, 4, 5, 6));
            // Going from 3 by 2 to 2 by 3 keeps the cells whose column and row still fit (1, 2, 4,
            // 5). The new third row reads 0, not Leer.
            K.resize(2, 3);
            Assert.Equal(new[] { 1, 2, 4, 5, 0, 0 }, Karte.Zellen(K));
        }

        [Fact]
        public void Reset_LeertJedeZelle()
        {
            Karte K = new Karte();
            K.Init(2, 2);
            K.Laden(Karte.Woerter(1, 2, 3, 4));
            K.Reset();
            Assert.Equal(Enumerable.Repeat(Karte.Leer, 4), Karte.Zellen(K));
        }
    }
}
