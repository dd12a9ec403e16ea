/*
 * A scrollable grid editor that keeps one int per cell in ColField, draws each cell as a
 * Zoom-pixel square with a gray grid line, and lets the mouse set cells to the value held for the
 * left or right button in Select. The mouse handlers add the scroll offset to the pointer, divide
 * by Zoom to get a cell, and act by Werkzeug: painting on down and drag, picking a value, or
 * recording Start so that mouse-up fills a rectangle or draws a Bresenham line while mouse-move
 * previews the rectangle. Single cells are drawn at once through Repaint on a fresh Graphics,
 * while OnPaint redraws the whole grid. Init or resize must size the grid before painting, loading
 * or saving. The save methods write raw 32-bit cells, and the load methods expand a run-length
 * stream in the same two cell orders.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Calvitia
{
    public partial class calvitia : ScrollableControl
    {
        static ValueType Rect; //Which Region?
        /// <summary>
        /// zeichnePX draws only through EV. OnPaint points it at the paint Graphics, and Repaint
        /// swaps in its own Graphics for one cell, so EV must be set before any zeichnePX call.
        /// </summary>
        PaintEventArgs EV; //can use outside of onpaint
        /// <summary>
        /// Pixel size of one cell. The field is static, so all instances share it and each
        /// constructor sets it again.
        /// </summary>
        static sbyte Zoom;

        static int[][] Selection;
        /// <summary>
        /// Static, so every instance shares the array that the most recently constructed control
        /// created.
        /// </summary>
        public static int[] Select;
        /// <summary>
        /// Held in content pixels (cell index times Zoom, with scroll included), so handlers divide
        /// by Zoom to get the cell back.
        /// </summary>
        Point Start; //Starting point when drawing; used for frame
        /// <summary>
        /// All columns must have equal length, because handlers and loaders take ColField[0].Length
        /// as the height of every column.
        /// </summary>
        int[][] ColField; //Color area, first dimension is width, second is height.
        public static bool Fahrzeug;
        /// <summary>
        /// OnMouseMove also treats 6 like 2 for the rectangle preview.
        /// </summary>
        public static sbyte Werkzeug; //0==free.drawn(pen); 1==drawn(bucket); 2==frame; 3==line; 4==eyedropper
        public static sbyte Tageszeit; //00==Tag. 01==Nacht. 10==Morgen. 11==Abend.

        public calvitia()
        {
            Zoom = 8; //fixed; OnMouseMove's +4 slack needs at least 4
            Select = new int[2]; //[0] left button, [1] right button
        }

        /// <summary>
        /// Writes every cell as one raw 32-bit word, row by row with x inner and no run-length
        /// coding. Example: a 2x2 grid is written as (0,0), (1,0), (0,1), (1,1), the order Laden
        /// fills.
        /// </summary>
        public void Speichern(BinaryWriter BW1)
        {
            for (int j = 0; j < ColField[0].Length; j++)
                for (int i = 0; i < ColField.Length; i++)
                    BW1.Write((UInt32)ColField[i][j]);
        }

        /// <summary>
        /// Same as Speichern but column by column with y inner, the order LadenF fills.
        /// </summary>
        public void SpeichernF(BinaryWriter BW1) //F as Flipped.
        {
            for (int j = 0; j < ColField.Length; j++)
                for (int i = 0; i < ColField[0].Length; i++)
                    BW1.Write((UInt32)ColField[j][i]);
        }

        /// <summary>
        /// ColField must already have the target size, because the cell count comes from it and not
        /// from the stream. Reading stops once that many values are decoded.
        /// </summary>
        public void Laden(BinaryReader BR1)
        {
            int LengthRest, a, Aktuell;
            uint L;
            Int16 RunLength;
            Int16 IndexX, IndexY;
            int[] Decoding = null;
            // Array.Resize on a null reference creates a zeroed array, here of width times height.
            Array.Resize(ref Decoding, ColField[0].Length * ColField.Length);
            LengthRest = 0;
            while (LengthRest < Decoding.Length)
            {
                L = BR1.ReadUInt32();
                // A marker word holds the run length minus 2 in its low byte. Bit 16 says the run
                // is of the empty value; otherwise the value follows in the next word. Example:
                // 0xC0010005 gives 7 empty cells and reads nothing more, while 0xC0000003 followed
                // by a value word gives 5 copies of that value.
                if ((L & 0xFF000000) == 0xC0000000) //Maskieren --> 11000000 steht für RLE.
                {
                    // The length ranges from 2 to 257, so a single cell is always a literal word.
                    RunLength = (Int16)((L & 0xFF) + 2); //Länge neu berechnen, (=nicht aktuell)
                    if ((L & 0x10000) == 0x10000)
                    {
                        Aktuell = unchecked((int)0x80000001);
                    }
                    else
                    {
                        Aktuell = (int)BR1.ReadUInt32();
                    }
                }
                else //Kein RLE, aktueller Wert entspricht L, Läne ist 1.
                {
                    RunLength = 1;
                    Aktuell = (int)L;
                }
                // Runs go into the flat buffer first, so a run may cross the end of a row.
                while (RunLength > 0)
                {
                    Decoding[LengthRest] = Aktuell;
                    LengthRest++;
                    RunLength--;
                }
            }
            a = 0;
            // Fills row by row with x inner, matching Speichern. The Int16 indexes limit each side
            // to 32767 cells.
            for (IndexY = 0; IndexY < ColField[0].Length; IndexY++)
            {
                for (IndexX = 0; IndexX < ColField.Length; IndexX++)
                {
                    ColField[IndexX][IndexY] = Decoding[a];
                    a++;
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Decodes the same run-length format as Laden but fills ColField column by column,
        /// matching SpeichernF.
        /// </summary>
        public void LadenF(BinaryReader BR1) //F as Flipped.
        {
            int LengthRest, a, Aktuell;
            uint L;
            Int16 RunLength;
            Int16 IndexX, IndexY;
            int[] Decoding = null;
            Array.Resize(ref Decoding, ColField[0].Length * ColField.Length);
            LengthRest = 0;
            while (LengthRest < Decoding.Length)
            {
                L = BR1.ReadUInt32();
                if ((L & 0xFF000000) == 0xC0000000) //Maskieren --> 11000000 steht für RLE.
                {
                    RunLength = (Int16)((L & 0xFF) + 2); //Länge neu berechnen, (=nicht aktuell)
                    if ((L & 0x10000) == 0x10000)
                    {
                        Aktuell = unchecked((int)0x80000001);
                    }
                    else
                    {
                        Aktuell = (int)BR1.ReadUInt32();
                    }
                }
                else //Kein RLE, aktueller Wert entspricht L, Läne ist 1.
                {
                    RunLength = 1;
                    Aktuell = (int)L;
                }
                while (RunLength > 0)
                {
                    Decoding[LengthRest] = Aktuell;
                    LengthRest++;
                    RunLength--;
                }
            }
            a = 0;
            for (IndexY = 0; IndexY < ColField.Length; IndexY++)
            {
                for (IndexX = 0; IndexX < ColField[0].Length; IndexX++)
                {
                    ColField[IndexY][IndexX] = Decoding[a];
                    a++;
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Sizes the grid, marks every cell empty, and resets the tool and button values. The left
        /// button starts with the empty value, so it clears cells. The right button starts with 0,
        /// which ColorFromInt shows as black.
        /// </summary>
        public void Init(UInt32 x, UInt32 y)
        {
            resize(x, y);

            for (int i1 = 0; i1 < ColField.Length; i1++)
            {
                for (int j1 = 0; j1 < ColField[i1].Length; j1++)
                {
                    ColField[i1][j1] = unchecked((int)0x80000001);
                }
            }

            Select[0] = unchecked((int)0x80000001);
            Select[1] = 0;

            Werkzeug = 0;
            Tageszeit = 0;
        }

        /// <summary>
        /// Array.Resize keeps existing cells up to the new size. A new column is created from null
        /// and filled with zeros, which draw as black rather than empty unless Init or Reset fills
        /// them afterwards.
        /// </summary>
        public void resize(UInt32 x, UInt32 y)
        {
            Array.Resize(ref ColField, (int)x);
            for (UInt32 i = 0; i < x; i++)
            {
                Array.Resize(ref ColField[i], (int)y);
            }
            this.Refresh();
        }

        /// <summary>
        /// Cells are drawn at their position minus the scroll offset, so any scroll needs a full
        /// redraw.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            this.Refresh();
        }

        /// <summary>
        /// The cell index is the pointer position plus scroll, divided by Zoom. Example at Zoom 8:
        /// a click at X 20 with horizontal scroll 30 gives pixel 50, which is column 6.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point B;

            // The click plus the scroll offset is tested against the grid size in pixels.
            int i = ColField.Length;
            int j1 = Zoom * i;
            if (e.X + HorizontalScroll.Value < j1)
            {
                int j = ColField[0].Length;
                int j2 = Zoom * j;
                if (e.Y + VerticalScroll.Value < j2)
                {
                    int y = e.Y + VerticalScroll.Value;
                    int x = e.X + HorizontalScroll.Value;
                    B = new Point(x / Zoom, y / Zoom);

                    // With no button pressed, as when OnMouseMove forwards a plain move, SetColor
                    // changes nothing but still repaints.
                    if (Werkzeug == 0)
                    {
                        SetColor((Int16)B.X, (Int16)B.Y, e.Button);
                    }
                    if (Werkzeug == 4)
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            Select[0] = ColField[B.X][B.Y];
                        }
                        if (e.Button == MouseButtons.Right)
                        {
                            Select[1] = ColField[B.X][B.Y];
                        }
                    }
                    // Start is snapped to the cell's top-left corner for the frame and line tools,
                    // which finish on mouse-up.
                    if (Werkzeug == 2 || Werkzeug == 3)
                    {
                        Start = B;
                        Start.X *= Zoom;
                        Start.Y *= Zoom;
                    }
                    Repaint((uint)B.X, (uint)B.Y);
                }
            }
        }

        /// <summary>
        /// Finishes the line or frame begun in OnMouseDown, using the cell under the release point.
        /// A release outside the grid does nothing.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            int Count1, Count2, x, y, yCount, y2, xCount, x2;
            Point SP;

            Point Cur = new Point(HorizontalScroll.Value + e.X, VerticalScroll.Value + e.Y);
            if (Cur.X >= 0 && Cur.Y >= 0 && Cur.X / Zoom < ColField.Length && Cur.Y / Zoom < ColField[0].Length)
            {
                //SP is SetPoint, easier for copy-paste between cs Projects
                if (Werkzeug == 3)
                {
                    // Both ends are converted back to cells, and the released button chooses the
                    // Select entry that colours the line.
                    gbham(Start.X / Zoom, Start.Y / Zoom, Cur.X / Zoom, Cur.Y / Zoom, e.Button);
                }
                if (Werkzeug == 2)
                {
                    // SP is the top-left pixel of the release cell, so SP / Zoom is that cell's
                    // index.
                    SP = new Point(Zoom * (Cur.X / Zoom), Zoom * (Cur.Y / Zoom));

                    // The four branches order each loop from the smaller index to the larger,
                    // filling the inclusive rectangle between the two cells. Example: Start in
                    // cell (2,3) and release in cell (5,1) take the second branch and fill x 2..5
                    // and y 1..3. Equal coordinates fall to the else branches, which still give
                    // one column or row.
                    if (Start.X < SP.X)
                    {
                        if (Start.Y < SP.Y)
                        {
                            for (Count1 = Start.X / Zoom; Count1 <= SP.X / Zoom; Count1++)
                            {
                                for (Count2 = Start.Y / Zoom; Count2 <= SP.Y / Zoom; Count2++)
                                {
                                    Int16 CX, CY;
                                    CX = (Int16)Count1;
                                    CY = (Int16)Count2;
                                    SetColor(CX, CY, e.Button);
                                    Repaint((uint)Count1, (uint)Count2);
                                }
                            }
                        }
                        else
                        {
                            for (x = Start.X / Zoom; x <= SP.X / Zoom; x++)
                            {
                                for (y = SP.Y / Zoom; y <= Start.Y / Zoom; y++)
                                {
                                    Int16 CX, CY;
                                    CX = (Int16)x;
                                    CY = (Int16)y;
                                    SetColor(CX, CY, e.Button);
                                    Repaint((uint)x, (uint)y);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Start.Y < SP.Y)
                        {
                            for (x2 = SP.X / Zoom; x2 <= Start.X / Zoom; x2++)
                            {
                                for (y2 = Start.Y / Zoom; y2 <= SP.Y / Zoom; y2++)
                                {
                                    Int16 CX, CY;
                                    CX = (Int16)x2;
                                    CY = (Int16)y2;
                                    SetColor(CX, CY, e.Button);
                                    Repaint((uint)x2, (uint)y2);
                                }
                            }
                        }
                        else
                        {
                            for (xCount = SP.X / Zoom; xCount <= Start.X / Zoom; xCount++)
                            {
                                for (yCount = SP.Y / Zoom; yCount <= Start.Y / Zoom; yCount++)
                                {
                                    Int16 CX, CY;
                                    CX = (Int16)xCount;
                                    CY = (Int16)yCount;
                                    SetColor(CX, CY, e.Button);
                                    Repaint((uint)xCount, (uint)yCount);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drags paint with the pen and draw a live outline for the frame tool, within the grid
        /// only.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            int j, Count, x1, y, x, y2;

            Point Cur = new Point(HorizontalScroll.Value + e.X, VerticalScroll.Value + e.Y);
            // Only positions inside the grid are handled. For the pen, each move is handled as a
            // new mouse-down on the current cell.
            if (Cur.X >= 0 && Cur.Y >= 0 && Cur.X / Zoom < ColField.Length && Cur.Y / Zoom < ColField[0].Length)
            {
                //SP is SetPoint, easier for copy-paste between cs Projects
                if (Werkzeug == 0)
                    OnMouseDown(e);


                // The preview first repaints cells under the frame area, which clears the last
                // outline, then draws a dark gray outline straight onto a new Graphics. ColField
                // does not change until mouse-up.
                if (Werkzeug == 2 || Werkzeug == 6)
                {
                    if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Left)
                    {
                        Point SP;

                        // SP is the bottom-right corner of the cursor cell, so the outline
                        // includes that cell. Example: cursor cell (4,2) at Zoom 8 gives SP
                        // (40,24).
                        SP = new Point(Zoom * (Cur.X / Zoom + 1), Zoom * (Cur.Y / Zoom + 1));

                        EV = new PaintEventArgs(this.CreateGraphics(),
                            new Rectangle(this.Location, this.Size));
                        Pen Stift = new Pen(Color.FromArgb(50, 50, 50));

                        if (Start.X < SP.X)
                        {
                            if (Start.Y < SP.Y)
                            {
                                // Counting in steps of Zoom up to SP + 4 stops at SP, the cell
                                // just past the cursor, so a one-cell-larger outline from the last
                                // move is cleared. The Min keeps indices inside the grid.
                                for (Count = Start.X; Count <= Math.Min(SP.X + 4, (ColField.Length - 1) * Zoom); Count += Zoom)
                                {
                                    for (j = Start.Y; j <= Math.Min(SP.Y + 4, (ColField[0].Length - 1) * Zoom); j += Zoom)
                                    {
                                        Repaint((uint)(Count / Zoom), (uint)(j / Zoom));
                                    }
                                }
                                EV.Graphics.DrawRectangle(Stift, Start.X, Start.Y, SP.X - Start.X - 1, SP.Y - Start.Y - 1);
                            }
                            else
                            {
                                for (Count = Start.X; Count <= Math.Min(SP.X + 4, (ColField.Length - 1) * Zoom); Count += Zoom)
                                {
                                    // Math.Min(SP.Y - 4, 0) is 0 because SP.Y is at least Zoom, so
                                    // this loop repaints from row 0 to Start's row.
                                    for (y = Math.Min(SP.Y - 4, 0); y <= Start.Y; y += Zoom)
                                    {
                                        Repaint((uint)(Count / Zoom), (uint)(y / Zoom));
                                    }
                                }
                                // The top edge is the cursor cell's top (SP.Y - Zoom), and the
                                // height reaches Start's bottom edge. Example: Start (16,40) with
                                // cursor cell (4,2) gives SP (40,24) and a rectangle at (16,16)
                                // sized 23 by 31, covering cells 2..4 across and 2..5 down.
                                EV.Graphics.DrawRectangle(Stift, Start.X, SP.Y - Zoom, SP.X - Start.X - 1, 2 * Zoom - SP.Y + Start.Y - 1);
                            }
                        }
                        else
                        {
                            if (Start.Y < SP.Y)
                            {
                                // As above, the Min gives 0, so columns from 0 to Start's column
                                // are repainted.
                                for (x = Math.Min(SP.X - 4, 0); x <= Start.X; x += Zoom)
                                {
                                    for (j = Start.Y; j <= Math.Min(SP.Y + 4, (ColField[0].Length - 1) * Zoom); j += Zoom)
                                    {
                                        Repaint((uint)(x / Zoom), (uint)(j / Zoom));
                                    }
                                }
                                EV.Graphics.DrawRectangle(Stift, SP.X - Zoom, Start.Y, 2 * Zoom - SP.X + Start.X - 1, SP.Y - Start.Y - 1);
                            }
                            else
                            {
                                for (x1 = Math.Min(SP.X - 4, 0); x1 <= Start.X; x1 += Zoom)
                                {
                                    for (y2 = Math.Min(SP.Y - 4, 0); y2 <= Start.Y; y2 += Zoom)
                                    {
                                        Repaint((uint)(x1 / Zoom), (uint)(y2 / Zoom));
                                    }
                                }
                                EV.Graphics.DrawRectangle(Stift, SP.X - Zoom, SP.Y - Zoom, 2 * Zoom - SP.X + Start.X - 1, (2 * Zoom) - SP.Y + Start.Y - 1);
                            }
                        }
                        // After these calls, EV refers to the disposed Graphics until OnPaint or
                        // Repaint sets it again.
                        Stift.Dispose();
                        EV.Graphics.Dispose();
                    }
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.Focus();
            //we need the focus for the keyboard input.
        }

        /// <summary>
        /// Draws cell (i, j) immediately without invalidating. Callers pass cell indices, not
        /// pixels, and the indices must lie inside ColField.
        /// </summary>
        public void Repaint(uint i, uint j)
        {
            // Drawing outside OnPaint uses a new Graphics from CreateGraphics, set in EV for the
            // call because zeichnePX draws through EV, then disposed; the caller's EV comes back.
            PaintEventArgs Alt = EV;
            using (Graphics G = this.CreateGraphics())
            {
                EV = new PaintEventArgs(G, new Rectangle(this.Location, this.Size));
                zeichnePX(i, j);
            }
            EV = Alt;
        }

        void zeichnePX(uint i, uint j)
        {
            // Cell (i, j) less the scroll offset, with its grid line; the empty value is drawn in
            // BackColor.
            int x = (int)i * Zoom - HorizontalScroll.Value;
            int y = (int)j * Zoom - VerticalScroll.Value;
            Color Farbe = ColField[i][j] == unchecked((int)0x80000001) ? BackColor : ColorFromInt(ColField[i][j]);
            using (SolidBrush Pinsel = new SolidBrush(Farbe))
                EV.Graphics.FillRectangle(Pinsel, x + 1, y + 1, Zoom - 1, Zoom - 1);
            // The gray outline spans Zoom + 1 pixels, so neighbouring cells share their grid line,
            // and the fill starting at x + 1 stays inside it.
            EV.Graphics.DrawRectangle(Pens.Gray, x, y, Zoom, Zoom);
        }

        /// <summary>
        /// Redraws every cell through zeichnePX into the paint Graphics.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int i;
            int j;
            int MinWidth;
            int MinHeight;

            MinHeight = ColField[0].Length;
            MinWidth = ColField.Length;
            // The scrollable area is the grid in pixels plus one for the last grid line. Example:
            // 10 by 5 cells at Zoom 8 gives 81 by 41.
            AutoScrollMinSize = new Size(((Zoom) * MinWidth) + 1, ((Zoom) * MinHeight) + 1);
            EV = e;

            for (i = 0; i < ColField.Length; i++)
                for (j = 0; j < ColField[i].Length; j++)
                {
                    zeichnePX((uint)i, (uint)j);
                }
        }

        /// <summary>
        /// Marks every cell empty, as Init does, but keeps the size, button values and tool. It
        /// does not repaint, so the old cells show until the next paint.
        /// </summary>
        public void Reset()
        {
            for (int i1 = 0; i1 < ColField.Length; i1++)
            {
                for (int j1 = 0; j1 < ColField[i1].Length; j1++)
                {
                    ColField[i1][j1] = unchecked((int)0x80000001);
                }
            }
        }

        /// <summary>
        /// Stores the given button's Select value in the cell. Other buttons, or none, leave the
        /// cell unchanged, and the cell is repainted either way.
        /// </summary>
        public void SetColor(Int16 x, Int16 y, MouseButtons Button)
        {
            if (Button == MouseButtons.Left)
            {
                ColField[x][y] = Select[0];
            }
            else if (Button == MouseButtons.Right)
            {
                ColField[x][y] = Select[1];
            }
            Repaint((uint)x, (uint)y);
        }

        /// <summary>
        /// Packs Add into the top byte and red, green and blue into the three bytes below. Example:
        /// R 0x12, G 0x34, B 0x56 and Add 1 give 0x01123456. A negative Add sign-extends, but the
        /// later shifts push its upper bits out, so -1 still leaves 0xFF on top.
        /// </summary>
        public static int IntFromColorAdd(Color Col, sbyte Add)
        {
            int IA;
            int JA;
            int HA;
            IA = Col.R | Add << 8;
            IA = IA << 8;
            JA = Col.G | IA;
            JA = JA << 8;
            HA = Col.B | JA;
            return HA;
        }

        public static Color ColorFromInt(int Color)
        {
            // Takes red, green and blue from bits 16-23, 8-15 and 0-7 and ignores the top byte.
            // The resulting colour is fully opaque.
            return System.Drawing.Color.FromArgb((Color >> 16) & 0xFF, (Color >> 8) & 0xFF, (Color >> 0) & 0xFF);
        }

        public static sbyte AddFromInt(int Color)
        {
            // Returns the top byte as a signed value, undoing the Add that IntFromColorAdd stores.
            // Example: 0xFF123456 gives -1.
            return (sbyte)(Color >> 24);
        }

        /// <summary>
        /// Draws a line of cells with the integer Bresenham method, setting both ends and every
        /// step between them through SetColor.
        /// </summary>
        public void gbham(int xstart, int ystart, int xend, int yend, MouseButtons Button)
        {
            int xdif;
            int ydif;

            xdif = (xend - xstart);
            ydif = (yend - ystart);
            int stepx, stepy, F, parallelx, parallely, shortdif, i;

            if (xdif > 0)
                stepx = +1;
            else if (xdif < 0)
                stepx = -1;
            else
                stepx = 0;
            if (ydif > 0)
                stepy = +1;
            else if (ydif < 0)
                stepy = -1;
            else
                stepy = 0; //andere Schreibweise, Sign() IF größer 0 dann +1 , IF kleiner 0 dann -1 , else 0

            if (xdif < 0)
                xdif = -xdif;
            if (ydif < 0)
                ydif = -ydif;

            // The longer axis moves by one cell on every step, and yend is reused as that axis's
            // length, which is the step count. Ties take the else branch, where every step is
            // diagonal.
            if (xdif > ydif)
            {
                parallelx = stepx;
                parallely = 0;
                shortdif = ydif;
                yend = xdif;
            }

            else
            {
                parallelx = 0;
                parallely = stepy;
                shortdif = xdif;
                yend = ydif;
            }

            int x = xstart;
            int y = ystart; //Startpixel
            // F starts at half the long length and loses the short length on each step. When F
            // drops below zero, the step is diagonal and F gains the long length back. Example
            // from (0,0) to (5,2): the cells are (0,0), (1,0), (2,1), (3,1), (4,2), (5,2).
            F = yend / 2;

            // When start and end are equal, the length is 0, so only this cell is set.
            SetColor((Int16)xstart, (Int16)ystart, Button);

            for (i = 0; i < yend; i++)
            {
                F = F - shortdif;

                if (F < 0)
                {
                    F += yend;
                    x += stepx;
                    y += stepy;
                }
                else
                {
                    x += parallelx;
                    y += parallely;
                }
                SetColor((Int16)x, (Int16)y, Button);
            }
        }
    }
}
