using System.IO;
using System.Windows.Forms;
using Xunit;

// calvitia keeps Werkzeug and Select static, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calvitia.Tests
{
    // Reaches the control's protected mouse handlers, as the window would call them.
    class Karte : calvitia
    {
        public const int Leer = unchecked((int)0x80000001);

        public void Maus(MouseButtons Taste, int vonX, int vonY, int bisX, int bisY)
        {
            // Cell coordinates; each press and release lands inside its cell.
            OnMouseDown(new MouseEventArgs(Taste, 1, vonX * 8 + 3, vonY * 8 + 3, 0));
            OnMouseUp(new MouseEventArgs(Taste, 1, bisX * 8 + 3, bisY * 8 + 3, 0));
        }

        // A press at pixel (X, Y) of the view.
        public void Druecke(MouseButtons Taste, int X, int Y)
        {
            OnMouseDown(new MouseEventArgs(Taste, 1, X, Y, 0));
        }

        // The cells in row order, read through Speichern.
        public static int[] Zellen(calvitia K)
        {
            MemoryStream MS = new MemoryStream();
            K.Speichern(new BinaryWriter(MS));
            byte[] B = MS.ToArray();
            int[] Z = new int[B.Length / 4];
            for (int i = 0; i < Z.Length; i++)
                Z[i] = System.BitConverter.ToInt32(B, 4 * i);
            return Z;
        }

        public static BinaryReader Woerter(params uint[] W)
        {
            MemoryStream MS = new MemoryStream();
            BinaryWriter BW = new BinaryWriter(MS);
            foreach (uint w in W)
                BW.Write(w);
            MS.Position = 0;
            return new BinaryReader(MS);
        }
    }
}
