/*
 * Drives each drawing tool through simulated mouse presses on a small map, then compares every
 * cell in row order. The last test checks packing a color and an Add part into one int.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Calvitia.Tests
{
    public class WerkzeugTests
    {
        const int L = Karte.Leer;

        [Fact]
        public void Stift_MaltLinksUndRechts_AusserhalbNichts()
        {
            Karte K = new Karte();
            K.Init(3, 2);
            calvitia.Select[0] = 7;
            calvitia.Select[1] = 9;
            K.Maus(MouseButtons.Left, 0, 0, 0, 0);
            K.Maus(MouseButtons.Right, 2, 1, 2, 1);
            // Column 3 lies past the 3-wide map, so this press must change no cell and must not
            // throw.
            K.Maus(MouseButtons.Left, 3, 0, 3, 0);
            Assert.Equal(new[] { 7, L, L, L, L, 9 }, Karte.Zellen(K));
        }

        [Fact]
        public void Stift_GescrolltBisZumEnde_LetzterPixelBleibtAusserhalb()
        {
            using (Form F = new Form())
            {
                Karte K = new Karte();
                K.Init(64, 48);
                K.Size = new Size(100, 100);
                F.Controls.Add(K);
                F.Show();
                Application.DoEvents(); //OnPaint sets the scroll range
                K.AutoScrollPosition = new Point(1000, 1000);
                calvitia.Select[0] = 7;
                // With the view scrolled to its end, this x is the first pixel right of the last
                // column in map coordinates. The next press's y is the first pixel below the last
                // row. Neither press may paint.
                K.Druecke(MouseButtons.Left, 64 * 8 - K.HorizontalScroll.Value, 3);
                K.Druecke(MouseButtons.Left, 3, 48 * 8 - K.VerticalScroll.Value);
                Assert.Equal(Enumerable.Repeat(L, 64 * 48), Karte.Zellen(K));
            }
        }

        [Theory]
        [InlineData(1, 1, 3, 2)]
        [InlineData(1, 2, 3, 1)]
        [InlineData(3, 1, 1, 2)]
        [InlineData(3, 2, 1, 1)]
        public void Rahmen_FuelltSeinRechteckInJederRichtung(int vonX, int vonY, int bisX, int bisY)
        {
            Karte K = new Karte();
            K.Init(5, 4);
            calvitia.Werkzeug = 2;
            calvitia.Select[0] = 7;
            K.Maus(MouseButtons.Left, vonX, vonY, bisX, bisY);
            // Index i is column i % 5 and row i / 5, so only columns 1 to 3 of rows 1 and 2 expect
            // 7. For example, i = 8 is (3, 1).
            int[] Soll = Enumerable.Range(0, 20).Select(i => i % 5 >= 1 && i % 5 <= 3 && i / 5 >= 1 && i / 5 <= 2 ? 7 : L).ToArray();
            Assert.Equal(Soll, Karte.Zellen(K));
        }

        [Fact]
        public void Linie_MaltGenauIhreZellen()
        {
            Karte K = new Karte();
            K.Init(5, 3);
            calvitia.Werkzeug = 3;
            calvitia.Select[1] = 9;
            K.Maus(MouseButtons.Right, 0, 0, 4, 2);
            int[] Soll = Enumerable.Repeat(L, 15).ToArray();
            // Cell (x, y) is index y * 5 + x, so (2,1) is 7 and (4,2) is 14.
            foreach (int i in new[] { 0, 1, 7, 8, 14 }) //(0,0),(1,0),(2,1),(3,1),(4,2)
                Soll[i] = 9;
            Assert.Equal(Soll, Karte.Zellen(K));
        }

        [Fact]
        public void Pipette_KopiertInDieTasteDieKlickt()
        {
            Karte K = new Karte();
            K.Init(2, 1);
            K.Laden(Karte.Woerter(7, 9));
            calvitia.Werkzeug = 4;
            K.Maus(MouseButtons.Left, 1, 0, 1, 0);
            K.Maus(MouseButtons.Right, 0, 0, 0, 0);
            // The left click on cell 1 copied 9 into Select[0] and the right click on cell 0
            // copied 7 into Select[1]. No cell changed.
            Assert.Equal(new[] { 9, 7 }, calvitia.Select);
            Assert.Equal(new[] { 7, 9 }, Karte.Zellen(K));
        }

        [Fact]
        public void Farbwort_PacktUndEntpacktFarbeUndAdd()
        {
            Assert.Equal(0x00010203, calvitia.IntFromColorAdd(Color.FromArgb(1, 2, 3), 0));
            // An Add of -2 lands in the top byte as 0xFE above the RGB bytes, and AddFromInt reads
            // it back as signed.
            int W = calvitia.IntFromColorAdd(Color.FromArgb(1, 2, 3), -2);
            Assert.Equal(unchecked((int)0xFE010203), W);
            Assert.Equal(-2, calvitia.AddFromInt(W));
            Assert.Equal(Color.FromArgb(1, 2, 3), calvitia.ColorFromInt(W));
        }
    }
}
