/*
 * Checks the map's file formats through in-memory streams: row-order and column-order round trips,
 * decoding of run words, and failures on truncated input or runs too long for the grid.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Calvitia.Tests
{
    public class DateiTests
    {
        const int L = Karte.Leer;

        [Fact]
        public void Speichern_UndLaden_GebenDieselbeKarte()
        {
            Karte K = new Karte();
            K.Init(3, 2);
            K.Laden(Karte.Woerter(1, 2, 3, 4, 5, 6));
            MemoryStream MS = new MemoryStream();
            K.Speichern(new BinaryWriter(MS));
            // Reset first so only the load can bring the values back; the stream must then be
            // rewound from where the writer left it.
            K.Reset();
            MS.Position = 0;
            K.Laden(new BinaryReader(MS));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Karte.Zellen(K));
        }

        [Fact]
        public void SpeichernF_UndLadenF_GebenDieselbeKarteInSpaltenfolge()
        {
            Karte K = new Karte();
            K.Init(3, 2);
            K.Laden(Karte.Woerter(1, 2, 3, 4, 5, 6));
            MemoryStream MS = new MemoryStream();
            K.SpeichernF(new BinaryWriter(MS));
            byte[] B = MS.ToArray();
            // For a 3-by-2 map, column order writes 1, 4, then 2, 5, then 3, 6.
            Assert.Equal(new[] { 1, 4, 2, 5, 3, 6 }, new[] { 0, 1, 2, 3, 4, 5 }.Select(i => BitConverter.ToInt32(B, 4 * i)));
            K.Reset();
            K.LadenF(new BinaryReader(new MemoryStream(B)));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Karte.Zellen(K));
        }

        [Fact]
        public void Laden_DekodiertWortLaufMitWertUndLeerenLauf()
        {
            Karte K = new Karte();
            K.Init(4, 2);
            // After the literal 7, 0xC0000003 followed by 9 yields five 9s, and 0xC0010000, with
            // no value word, yields two empty cells.
            K.Laden(Karte.Woerter(7, 0xC0000003, 9, 0xC0010000));
            Assert.Equal(new[] { 7, 9, 9, 9, 9, 9, L, L }, Karte.Zellen(K));
        }

        [Fact]
        public void Laden_ZuKurz_WirftUndLaesstDieZellen()
        {
            Karte K = new Karte();
            K.Init(2, 2);
            K.Laden(Karte.Woerter(1, 2, 3, 4));
            // The run word lacks its value word; the next assertion requires that the failed load
            // leave all earlier cells, the first one included, as they were.
            Assert.Throws<EndOfStreamException>(() => K.Laden(Karte.Woerter(5, 0xC0000000)));
            Assert.Equal(new[] { 1, 2, 3, 4 }, Karte.Zellen(K));
        }

        [Fact]
        public void Laden_LaufUeberDasEnde_Wirft()
        {
            Karte K = new Karte();
            K.Init(2, 2);
            // This empty run asks for more than the 4 cells of a 2-by-2 map.
            Assert.Throws<IndexOutOfRangeException>(() => K.Laden(Karte.Woerter(0xC0010003)));
        }
    }
}
