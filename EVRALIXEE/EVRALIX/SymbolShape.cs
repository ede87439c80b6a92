/*
 * Builds outline point sets for marker symbols and draws them through GDI+ or OpenGL. Shape is the
 * hub: for a SymbolStyle it picks a geometry builder (Rays, Fans, Stars, Polygons, Trapezoidal) or
 * a fixed point table and returns points around a center. Closed outlines repeat their first point
 * at the end. DrawGDI and DrawShape ask Shape for a unit-radius symbol at the origin, then scale
 * it and flip Y into screen space, while DrawOpenGL asks for it directly in plot coordinates.
 * Bitmap renders a symbol into a square image through DrawShape, GenerateSymbolTexture uploads
 * that image as an OpenGL texture, and GenerateAllSymbolTextures fills the shared Textures array
 * with one texture per enum value.
 */
using System;
using System.Drawing;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX
{
    /// <summary>
    /// Every member is static except GenerateAllSymbolTextures, which still writes the static
    /// Textures array.
    /// </summary>
    public class SymbolShape
    {
        /// <summary>
        /// Shared by all instances and null until GenerateAllSymbolTextures runs; entry i holds the
        /// texture name built for (SymbolStyle)i.
        /// </summary>
        public static int[] Textures;

        /// <summary> Returns setup of N rays or double-rays emanating from center point </summary>
        /// <param name="Count"> Number of rays </param>
        public static PointF[] Rays(int Count, float X0, float Y0, float Angle, float Radius)
        {
            // Only the Count tip points are returned, with no center point and no closing copy;
            // callers draw a segment from the center to each tip. The step is 2·DelAngle =
            // 2π/Count, so Count=4 with Angle=0 puts tips at 0°, 90°, 180° and 270°. Count=0 makes
            // DelAngle infinite, but the loop never runs and an empty array comes back.
            PointF[] Symbol = new PointF[Count];
            double Theta;
            double DelAngle = Math.PI / Count;
            for (int i = 0; i < Count; i++)
            {
                Theta = Angle + 2 * i * DelAngle;
                Symbol[i] = new PointF(X0 + (float)(Radius * Math.Cos(Theta)), Y0 + (float)(Radius * Math.Sin(Theta)));
            }
            return Symbol;
        }

        /// <summary> Returns setup geometry for a flower of N petals emanating from center point </summary>
        /// <param name="Count"> Number of flower petals </param>
        public static PointF[] Fans(int Count, float X0, float Y0, float Angle, float Radius, float Ratio)
        {
            // Each petal takes three slots: the notch between it and the previous petal, then the
            // two corners of its tip. One closing copy of the first point follows, so Count=2
            // needs 7 points.
            PointF[] Symbol = new PointF[3 * Count + 1];
            double Theta;
            double DelAngle = Math.PI / Count;
            // a is half the petal width.
            double a = 0.5 * Ratio * Radius;
            // R is where the edges of neighbouring petals meet. An edge runs parallel to the petal
            // axis at distance a, and along the bisector, DelAngle away from the axis, that
            // distance is reached at a / sin(DelAngle). Example with Count=2, Radius=1,
            // Ratio=0.25: a=0.125, DelAngle=π/2 and R=0.125, so the outline is a 2 by 0.25
            // rectangle with extra points at the middle of its long sides.
            double R = a / Math.Sin(DelAngle);
            double CoR;
            double SiR;
            for (int i = 0; i < Count; i++)
            {
                Theta = Angle + 2 * i * DelAngle;
                CoR = Math.Cos(Theta);
                SiR = Math.Sin(Theta);
                // The notch lies on the bisector back toward the previous petal, so it comes
                // before this petal's two tip corners in the outline.
                Symbol[3 * i] = new PointF((float)(X0 + R * Math.Cos(Theta - DelAngle)), (float)(Y0 + R * Math.Sin(Theta - DelAngle)));
                // The perpendicular (sin, −cos) moves the tip by a toward the side of the previous
                // petal, and the next line uses the opposite side. This keeps the outline running
                // counterclockwise: notch, near corner, far corner, then the next notch.
                Symbol[3 * i + 1] = new PointF(X0 + (float)(Radius * CoR + a * SiR), Y0 + (float)(Radius * SiR - a * CoR));
                Symbol[3 * i + 2] = new PointF(X0 + (float)(Radius * CoR - a * SiR), Y0 + (float)(Radius * SiR + a * CoR));
            }
            // Because the last point equals the first, DrawOpenGL's triangle fan reaches back to
            // the start and closes the shape.
            Symbol[3 * Count] = new PointF(Symbol[0].X, Symbol[0].Y);
            return Symbol;
        }

        /// <summary> Returns setup geometry for a star of N vertices </summary>
        /// <param name="Count"> Number of nested polygon vertices </param>
        public static PointF[] Stars(int Count, float X0, float Y0, float Angle, float Radius, float Ratio)
        {
            // Outer tips at Radius alternate with inner points at Ratio·Radius, plus a closing
            // copy, so Count=5 gives 11 points. A Ratio above 1 would put the inner points outside
            // the tips.
            PointF[] Symbol = new PointF[2 * Count + 1];
            double Theta;
            double DelAngle = Math.PI / Count;
            double a = Ratio * Radius;
            for (int i = 0; i < Count; i++)
            {
                Theta = Angle + 2 * i * DelAngle;
                Symbol[2 * i] = new PointF(X0 + (float)(Radius * Math.Cos(Theta)), Y0 + (float)(Radius * Math.Sin(Theta)));
                // Each inner point sits DelAngle past its tip, halfway to the next tip.
                Symbol[2 * i + 1] = new PointF(X0 + (float)(a * Math.Cos(Theta + DelAngle)), Y0 + (float)(a * Math.Sin(Theta + DelAngle)));
            }
            Symbol[2 * Count] = new PointF(Symbol[0].X, Symbol[0].Y);
            return Symbol;
        }

        /// <summary> Returns setup geometry for a simple polygon of N vertices </summary>
        /// <param name="Count"> Number of polygon vertices </param>
        public static PointF[] Polygons(int Count, float X0, float Y0, float Angle, float Radius)
        {
            // Holds Count corners on a circle of Radius, starting at Angle, plus a closing copy of
            // the first corner. Shape uses Count=36 to approximate a circle.
            PointF[] Symbol = new PointF[Count + 1];
            double Theta;
            double DelAngle = Math.PI / Count;
            for (int i = 0; i < Count; i++)
            {
                Theta = Angle + 2 * i * DelAngle;
                Symbol[i] = new PointF(X0 + (float)(Radius * Math.Cos(Theta)), Y0 + (float)(Radius * Math.Sin(Theta)));
            }
            Symbol[Count] = new PointF(Symbol[0].X, Symbol[0].Y);
            return Symbol;
        }

        /// <summary> Returns setup geometry for a 4-point trapezoid </summary>
        public static PointF[] Trapezoidal(float X0, float Y0, float Radius)
        {
            // The top corners lie at 60° and 120° on a smaller circle r, and the bottom corners at
            // 210° and 330° on Radius. With Radius=1, r = 0.5/sin60° ≈ 0.577, so the top corners
            // are (±0.289, 0.5) and the bottom corners (±0.866, −0.5). The shape is Radius tall,
            // with the narrow edge toward +Y.
            PointF[] Symbol = new PointF[5];
            double DelAngle = Math.PI / 6;
            double r = 0.5 * Radius / Math.Sin(2 * DelAngle);
            Symbol[0] = new PointF(X0 + (float)(r * Math.Cos(2 * DelAngle)), Y0 + (float)(r * Math.Sin(2 * DelAngle)));
            Symbol[1] = new PointF(X0 + (float)(r * Math.Cos(4 * DelAngle)), Y0 + (float)(r * Math.Sin(4 * DelAngle)));
            Symbol[2] = new PointF(X0 + (float)(Radius * Math.Cos(7 * DelAngle)), Y0 + (float)(Radius * Math.Sin(7 * DelAngle)));
            Symbol[3] = new PointF(X0 + (float)(Radius * Math.Cos(11 * DelAngle)), Y0 + (float)(Radius * Math.Sin(11 * DelAngle)));
            Symbol[4] = new PointF(Symbol[0].X, Symbol[0].Y);
            return Symbol;
        }

        /// <summary> Converts a graphical symbol to an array of points (a one-pixel wide poly-line) </summary>
        public static PointF[] Shape(SymbolStyle style, float X0, float Y0, float Radius)
        {
            // DelAngle here is π/4, so 2·DelAngle points along +Y, DelAngle along one diagonal and
            // −DelAngle along the other.
            float DelAngle = (float)(0.25 * Math.PI);
            float r;
            PointF[] Symbol;

            switch (style)
            {
                case SymbolStyle.None:
                    return null;
                // Rays(2, …) gives two opposite tips. With Angle π/2 they are (X0, Y0+Radius) and
                // (X0, Y0−Radius), so the segments from the center form one vertical bar.
                case SymbolStyle.VertBar:
                    return Rays(2, X0, Y0, 2.0f * DelAngle, Radius);
                case SymbolStyle.HorzBar:
                    return Rays(2, X0, Y0, 0.0F, Radius);
                case SymbolStyle.Slash:
                    return Rays(2, X0, Y0, DelAngle, Radius);
                case SymbolStyle.BackSlash:
                    return Rays(2, X0, Y0, -DelAngle, Radius);
                case SymbolStyle.TriRadial:
                    return Rays(3, X0, Y0, 2.0f * DelAngle, Radius);
                case SymbolStyle.Cross:
                    return Rays(4, X0, Y0, 0.0F, Radius);
                case SymbolStyle.XCross:
                    return Rays(4, X0, Y0, DelAngle, Radius);
                case SymbolStyle.PentaRadial:
                    return Rays(5, X0, Y0, 2.0f * DelAngle, Radius);
                case SymbolStyle.Asterisk:
                    return Rays(6, X0, Y0, 2.0f * DelAngle, Radius);
                // The "2" variants go through Fans with Ratio 0.25. This gives filled petals
                // 0.25·Radius wide (a = 0.125·Radius on each side of the axis), oriented like the
                // matching single-line styles.
                case SymbolStyle.VertBar2:
                    return Fans(2, X0, Y0, 2.0f * DelAngle, Radius, 0.25f);
                case SymbolStyle.HorzBar2:
                    return Fans(2, X0, Y0, 0.0f, Radius, 0.25f);
                case SymbolStyle.Slash2:
                    return Fans(2, X0, Y0, DelAngle, Radius, 0.25f);
                case SymbolStyle.BackSlash2:
                    return Fans(2, X0, Y0, -DelAngle, Radius, 0.25f);
                case SymbolStyle.TriRadial2:
                    return Fans(3, X0, Y0, 2.0f * DelAngle, Radius, 0.25f);
                case SymbolStyle.Cross2:
                    return Fans(4, X0, Y0, 0.0f, Radius, 0.25f);
                case SymbolStyle.XCross2:
                    return Fans(4, X0, Y0, DelAngle, Radius, 0.25f);
                case SymbolStyle.PentaRadial2:
                    return Fans(5, X0, Y0, 2.0f * DelAngle, Radius, 0.25f);
                case SymbolStyle.Asterisk2:
                    return Fans(6, X0, Y0, 2.0f * DelAngle, Radius, 0.25f);
                // The inner radius ratio is computed as a quotient of two sines and passed as
                // Stars' Ratio. Each star starts with a tip along +Y.
                case SymbolStyle.TriStar:
                    r = (float)(Math.Sin(0.1308996938995747) / Math.Sin(2.6179938779914944));
                    return Stars(3, X0, Y0, 2.0f * DelAngle, Radius, r);
                case SymbolStyle.FourStar:
                    r = (float)(Math.Sin(0.19634954084936207) / Math.Sin(2.356194490192345));
                    return Stars(4, X0, Y0, 2.0f * DelAngle, Radius, r);
                case SymbolStyle.Pentagram:
                    r = (float)(Math.Sin(0.3141592653589793) / Math.Sin(2.199114857512855));
                    return Stars(5, X0, Y0, 2.0f * DelAngle, Radius, r);
                case SymbolStyle.Hexagram:
                    r = (float)(Math.Sin(0.5235987755982988) / Math.Sin(2.0943951023931953));
                    return Stars(6, X0, Y0, 2.0f * DelAngle, Radius, r);
                // The circle is a 36-gon with corners 10° apart.
                case SymbolStyle.Circle:
                    return Polygons(36, X0, Y0, 0.0f, Radius);
                case SymbolStyle.Trapezoidal:
                    return Trapezoidal(X0, Y0, Radius);
                case SymbolStyle.Triangle:
                    return Polygons(3, X0, Y0, 2.0f * DelAngle, Radius);
                case SymbolStyle.InvertedTriangle:
                    return Polygons(3, X0, Y0, -2.0f * DelAngle, Radius);
                // With Angle π/4 the corners fall on the diagonals, giving edges parallel to the
                // axes with half-side Radius/√2. RotatedSquare uses Angle 0, which puts the
                // corners on the axes as a diamond.
                case SymbolStyle.Square:
                    return Polygons(4, X0, Y0, DelAngle, Radius);
                case SymbolStyle.RotatedSquare:
                    return Polygons(4, X0, Y0, 0.0f, Radius);
                case SymbolStyle.Pentagon:
                    return Polygons(5, X0, Y0, 2.0f * DelAngle, Radius);
                case SymbolStyle.Hexagon:
                    return Polygons(6, X0, Y0, 2.0f * DelAngle, Radius);
                // The letter tables are given in the unit square. The loop maps each coordinate v
                // to center + (2v−1)·Radius, so (0.125, 0) becomes (X0 − 0.75·Radius, Y0 −
                // Radius). These point lists are open polylines and are not closed by a repeated
                // point.
                case SymbolStyle.North:
                    Symbol = new PointF[]{
                        new PointF(0.125F, 0.0f), new PointF(0.125F, 1.0f),
                        new PointF(0.875F, 0.0f), new PointF(0.875F, 1.0f)
                    };
                    for (int i = 0; i < Symbol.Length; i++)
                    {
                        Symbol[i].X = X0 + (2.0F * Symbol[i].X - 1.0F) * Radius;
                        Symbol[i].Y = Y0 + (2.0F * Symbol[i].Y - 1.0F) * Radius;
                    }
                    return Symbol;
                case SymbolStyle.East:
                    Symbol = new PointF[]{
                        new PointF(0.875F, 1.0f), new PointF(0.125F, 1.0f),
                        new PointF(0.125F, 0.5f), new PointF(0.875F, 0.5f),
                        new PointF(0.125F, 0.5f), new PointF(0.125F, 0.0f),
                        new PointF(0.875F, 0.0f)
                    };
                    for (int i = 0; i < Symbol.Length; i++)
                    {
                        Symbol[i].X = X0 + (2.0F * Symbol[i].X - 1.0F) * Radius;
                        Symbol[i].Y = Y0 + (2.0F * Symbol[i].Y - 1.0F) * Radius;
                    }
                    return Symbol;
                case SymbolStyle.West:
                    Symbol = new PointF[]{
                        new PointF(0.0f, 1.0f), new PointF(0.25F, 0.0f),
                        new PointF(0.5F, 0.5f), new PointF(0.75F, 0.0f),
                        new PointF(1.0f, 1.0f)
                    };
                    for (int i = 0; i < Symbol.Length; i++)
                    {
                        Symbol[i].X = X0 + (2.0F * Symbol[i].X - 1.0F) * Radius;
                        Symbol[i].Y = Y0 + (2.0F * Symbol[i].Y - 1.0F) * Radius;
                    }
                    return Symbol;
                case SymbolStyle.South:
                    Symbol = new PointF[]{
                        new PointF(0.8462F, 0.8462F), new PointF(0.75F, 0.9363F), 
                        new PointF(0.7047F, 0.9594F), new PointF(0.6169F, 0.9877F), 
                        new PointF(0.5F, 1.0f), new PointF(0.4312F, 0.9956F), 
                        new PointF(0.3404F, 0.9759F), new PointF(0.25F, 0.9363F), 
                        new PointF(0.2F, 0.9F), new PointF(0.1356F, 0.7999F), 
                        new PointF(0.125F, 0.75F), new PointF(0.1632F, 0.651F),
                        new PointF(0.2344F, 0.5982F), new PointF(0.3306F, 0.555F), 
                        new PointF(0.5F, 0.5f), new PointF(0.5583F, 0.4822F), 
                        new PointF(0.6696F, 0.4448F), new PointF(0.7659F, 0.4016F), 
                        new PointF(0.837F, 0.3488F), new PointF(0.875F, 0.25F), 
                        new PointF(0.8643F, 0.2F), new PointF(0.8F, 0.1F), 
                        new PointF(0.75F, 0.0631F), new PointF(0.6599F, 0.0235F), 
                        new PointF(0.569F, 0.0041F), new PointF(0.5f, 0.0f), 
                        new PointF(0.383F, 0.0124F), new PointF(0.2952F, 0.0406F), 
                        new PointF(0.2F, 0.1F), new PointF(0.1538F, 0.1538F)
                    };
                    for (int i = 0; i < Symbol.Length; i++)
                    {
                        Symbol[i].X = X0 + (2.0F * Symbol[i].X - 1.0F) * Radius;
                        Symbol[i].Y = Y0 + (2.0F * Symbol[i].Y - 1.0F) * Radius;
                    }
                    return Symbol;
                // This table is already in [−1, 1], so it is only scaled by Radius. Read as a line
                // strip, it goes round the square, then crosses both diagonals, and the step from
                // (1,1) to (−1,1) retraces the top edge.
                case SymbolStyle.Flow:
                    Symbol = new PointF[]{
                        new PointF(-1.0f, -1.0f), new PointF(1.0f, -1.0f),
                        new PointF(1.0f, 1.0f), new PointF(-1.0f, 1.0f),
                        new PointF(-1.0f, -1.0f), new PointF(1.0f, 1.0f),
                        new PointF(-1.0f, 1.0f), new PointF(1.0f, -1.0f)
                    };
                    for (int i = 0; i < Symbol.Length; i++)
                    {
                        Symbol[i].X = X0 + Symbol[i].X * Radius;
                        Symbol[i].Y = Y0 + Symbol[i].Y * Radius;
                    }                        
                    
                    return Symbol;
                case SymbolStyle.WithdrawalReturn:
			        // sa is π/12 (15°). Each of the four passes starts at (2i+1)·45°, adds the
			        // center, then seven arc points 15° apart spanning 90° (45° to 135° for i=0),
			        // then the center again. Drawn as a strip, this gives spokes along both
			        // diagonals and a full circle between them, 36 points in all.
			        float sa = DelAngle / 3;
			        System.Collections.Generic.List<PointF> symbol = new System.Collections.Generic.List<PointF>();
			        for (int i = 0; i < 4; i++)
			        {
				        float angle = (float)((i * 2 + 1) * DelAngle);
				        symbol.Add(new PointF(X0, Y0));
				        for (int j = 0; j < 7; j++)
				        {
					        symbol.Add(new PointF(X0 + Radius * (float)Math.Cos(angle), Y0 + Radius * (float)Math.Sin(angle)));
					        angle += sa;
				        }
				        symbol.Add(new PointF(X0, Y0));
			        }
			        return symbol.ToArray();
                case SymbolStyle.Structure:
                    // This is a closed triangle with its apex on +Y. The base corners (±1,
                    // −0.5774) and the apex (0, 1.1548) are each about 2 apart, so every side is
                    // about 2·Radius long.
                    Symbol = new PointF[]{
                        new PointF(0.0f, 1.1548f), new PointF(-1.0f, -0.5774f),
                        new PointF(1.0f, -0.5774f), new PointF(0.0f, 1.1548f)
                    };
                    for (int i = 0; i < Symbol.Length; i++)
                    {
                        Symbol[i].X = X0 + Symbol[i].X * Radius;
                        Symbol[i].Y = Y0 + Symbol[i].Y * Radius;
                    }
                    return Symbol;
                case SymbolStyle.JetPlume:
                    // The first five points outline a diamond with tips on the axes. The strip
                    // then runs from top to bottom, retraces the edge to (−1, 0), and crosses to
                    // (1, 0).
                    Symbol = new PointF[]{
                        new PointF(0.0f, 1.0f), new PointF(-1.0f, 0.0f),
                        new PointF(0.0f, -1.0f), new PointF(1.0f, 0.0f),
                        new PointF(0.0f, 1.0f), new PointF(0.0f, -1.0f),
                        new PointF(-1.0f, 0.0f), new PointF(1.0f, 0.0f)
                    };
                    for (int i = 0; i < Symbol.Length; i++)
                    {
                        Symbol[i].X = X0 + Symbol[i].X * Radius;
                        Symbol[i].Y = Y0 + Symbol[i].Y * Radius;
                    }
                    return Symbol;
                // Unlisted values return null like None. Every caller in this class checks for
                // null before using the points.
                default:
                    return null;
            }
        }

        /// <summary> Draws a graphical symbol onto a Graphics object using GDI Pen and Brush </summary>
        /// <param name="grf"> Graphics object </param>
        /// <param name="pen"> Graphics Pen that designates color and thickness of symbol lines </param>
        /// <param name="brush"> Graphics Brush that designates color of symbol fill (only applies to certain symbols) </param>
        /// <param name="style"> Selection of graphical symbol </param>
        public static void DrawGDI(Graphics grf, Pen pen, Brush brush, SymbolStyle style, float x0, float y0, float Radius)
        {
            // The shape is built at unit radius around the origin and then scaled by Radius into
            // pixels. Y is subtracted because GDI+ Y grows downward, so a tip at +Y lands above
            // (x0, y0).
            PointF[] symbol = Shape(style, 0.0F, 0.0F, 1.0F);
            if (symbol == null) return;
            PointF[] Symbol = new PointF[symbol.Length];
            for (int i = 0; i < symbol.Length; i++)
            {
                Symbol[i] = new PointF(x0 + Radius * symbol[i].X, y0 - Radius * symbol[i].Y);
            }
            switch (style)
            {
                case SymbolStyle.Circle:
                case SymbolStyle.Triangle:
                case SymbolStyle.InvertedTriangle:
                case SymbolStyle.Square:
                case SymbolStyle.RotatedSquare:
                case SymbolStyle.Trapezoidal:
                case SymbolStyle.Pentagon:
                case SymbolStyle.Hexagon:
                case SymbolStyle.Hexagram:
                case SymbolStyle.Pentagram:
                case SymbolStyle.FourStar:
                case SymbolStyle.TriStar:
                case SymbolStyle.Asterisk2:
                case SymbolStyle.PentaRadial2:
                case SymbolStyle.XCross2:
                case SymbolStyle.Cross2:
                case SymbolStyle.TriRadial2:
                case SymbolStyle.BackSlash2:
                case SymbolStyle.Slash2:
                case SymbolStyle.HorzBar2:
                case SymbolStyle.VertBar2:
                    // The fill goes first so the outline drawn after it stays on top. Either the
                    // brush or the pen may be null, which skips that part.
                    if (brush != null) grf.FillPolygon(brush, Symbol);
                    if (pen != null) grf.DrawPolygon(pen, Symbol);
                    return;
                case SymbolStyle.Asterisk:
                case SymbolStyle.PentaRadial:
                case SymbolStyle.XCross:
                case SymbolStyle.Cross:
                case SymbolStyle.TriRadial:
                case SymbolStyle.BackSlash:
                case SymbolStyle.Slash:
                case SymbolStyle.HorzBar:
                case SymbolStyle.VertBar:
                    // Each point is a tip, and one line is drawn from the center to it. The brush
                    // is not used for these styles.
                    if (pen != null)
                    {
                        PointF point = new PointF(x0, y0);
                        for (int i = 0; i < Symbol.Length; i++)
                        {
                            grf.DrawLine(pen, point, Symbol[i]);
                        }
                    }
                    return;
                
                case SymbolStyle.North:
                case SymbolStyle.East:
                case SymbolStyle.West:
                case SymbolStyle.South:
				    // This draws at 10 pixels with the given brush, so brush must be non-null
				    // here; Graphics.DrawString throws on a null brush. The text is the letter of
				    // the compass style that was asked for.
				    string letter = style == SymbolStyle.East ? StringConstants.E.ToString() : style == SymbolStyle.West ? StringConstants.W.ToString() : style == SymbolStyle.South ? StringConstants.S.ToString() : StringConstants.N.ToString();
				    using (Font ft = new Font(StringConstants.FontName, 10.0f, FontStyle.Bold, GraphicsUnit.Pixel))
                        grf.DrawString(letter, ft, brush, x0, y0);
                    break;
                default:
                    return;
            }

            // Only the compass case breaks out to reach Flush; every other branch returns before
            // it.
            grf.Flush();
        }

        /// <summary>
        /// The symbol is selected by an integer index instead of a SymbolStyle. A negative index
        /// returns at once. An index above 30 is drawn as text: it becomes a character code, unless
        /// it equals a compass style, which uses that style's letter. Any other index is drawn as a
        /// shape within a box of width size centered on (x, y).
        /// </summary>
        public static void DrawShape(Graphics gfx, Pen pen, Brush brush, int idx, float x, float y, float size)
        {
            if (idx < 0) return;
            if (idx > 30)
            {
                string sym = new string((char)idx, 1);
                switch ((SymbolStyle)idx)
                {
                    case SymbolStyle.North: sym = StringConstants.N.ToString(); break;
                    case SymbolStyle.East: sym = StringConstants.E.ToString(); break;
                    case SymbolStyle.West: sym = StringConstants.W.ToString(); break;
                    case SymbolStyle.South: sym = StringConstants.S.ToString(); break;
                }
                Font ft = new Font(StringConstants.FontName, size, FontStyle.Bold);
                SizeF s = gfx.MeasureString(sym, ft);
                // The scale factor is the smaller of the two ratios, so the text fits the
                // size×size box. For size 20 with text measuring 30 high and 15 wide, r1 ≈ 0.667
                // and r2 ≈ 1.333, so r = 0.667 and the font becomes about 13.3.
                float r1 = size / s.Height;
                float r2 = size / s.Width;
                float r = r1 < r2 ? r1 : r2;
                Font ft1 = new Font(ft.FontFamily, r * ft.Size);
                ft.Dispose();
                ft = ft1;
                s = gfx.MeasureString(sym, ft);
                // The black square is placed at (0, 0), not around (x, y). The red text is then
                // centered on (x, y) using the remeasured size. Bitmap passes the square's center
                // as (x, y), so there the letter lands on the square.
                gfx.FillRectangle(Brushes.Black, 0, 0, size, size);
                using (SolidBrush red = new SolidBrush(Color.Red))
                    gfx.DrawString(sym, ft, red, x - s.Width / 2, y - s.Height / 2);
                ft.Dispose();
                return;
            }
            float radius = size / 2;
            PointF[] symbol = SymbolShape.Shape((SymbolStyle)idx, 0.0F, 0.0F, 1.0F);
            // Indices above 30 have already returned, so this only stops when Shape gave null.
            if ((idx <= 30) && (symbol == null))
            {
                return;
            }
            PointF[] Symbol = new PointF[symbol.Length];
            for (int i = 0; i < symbol.Length; i++)
            {
                Symbol[i] = new PointF(x + radius * symbol[i].X, y - radius * symbol[i].Y);
            }
            // Indices 22 to 30 are drawn as spokes from (x, y) to each point, with no fill. Every
            // other index is filled, then outlined as a polygon.
            if ((idx >= 22) && (idx <= 30))
            {
                PointF point = new PointF(x, y);
                for (int i = 0; i < Symbol.Length; i++)
                {
                    if (pen != null) gfx.DrawLine(pen, point, Symbol[i]);
                }
                return;
            }
            if (brush != null) gfx.FillPolygon(brush, Symbol);
            
            // Any exception from DrawPolygon is caught and written to the console, so the call
            // still returns normally.
            try
            {
				if (pen != null) gfx.DrawPolygon(pen, Symbol);
            }
            catch { Console.WriteLine("What's this?"); }
        }

		/// <summary>
		/// The generator gets a new SolidBrush of the same color, disposed once the texture exists,
		/// so only the caller's brush color is read. A null brush gives an outline-only texture.
		/// </summary>
		public static int SymbolTexture(Pen pen, SolidBrush brush, SymbolStyle style, float Radius)
		{
			if (brush != null)
				using (SolidBrush copy = new SolidBrush(brush.Color))
					return GenerateSymbolTexture(pen, copy, style, Radius);
			return GenerateSymbolTexture(pen, null, style, Radius);
		}

        /// <summary> Draws a graphical symbol using OpenGL pen and brush </summary>
        /// <param name="viewer"> Name of the Scatter 3D viewer </param>
        /// <param name="pen"> OpenGL line settings </param>
        /// <param name="brush"> OpenGL fill color </param>
        /// <param name="style"> Symbol type </param>
        /// <param name="x0"> X-coordinate of symbol on the graph </param>
        /// <param name="y0"> Y-coordinate of symbol on the graph </param>
        /// <param name="z0"> Z-coordinate of symbol on the graph </param>
        /// <param name="radius"> Size of symbol </param>
        public static void DrawOpenGL(Viewer viewer, Pen pen, SolidBrush brush, 
            SymbolStyle style, float x0, float y0, float z0, float radius)
        {
            // Unlike the GDI path, the shape is built directly at (x0, y0) in the viewer's
            // coordinates with no Y flip. z0 is given to every vertex.
            PointF[] Symbol = SymbolShape.Shape(style, x0, y0, radius);
            if (Symbol == null) return;
            switch (style)
            {
                case SymbolStyle.Circle:
                case SymbolStyle.Triangle:
                case SymbolStyle.InvertedTriangle:
                case SymbolStyle.Square:
                case SymbolStyle.RotatedSquare:
                case SymbolStyle.Trapezoidal:
                case SymbolStyle.Pentagon:
                case SymbolStyle.Hexagon:
                case SymbolStyle.Hexagram:
                case SymbolStyle.Pentagram:
                case SymbolStyle.FourStar:
                case SymbolStyle.TriStar:
                case SymbolStyle.Asterisk2:
                case SymbolStyle.PentaRadial2:
                case SymbolStyle.XCross2:
                case SymbolStyle.Cross2:
                case SymbolStyle.TriRadial2:
                case SymbolStyle.BackSlash2:
                case SymbolStyle.Slash2:
                case SymbolStyle.HorzBar2:
                case SymbolStyle.VertBar2:

                    // The triangle fan starts at the center (x0, y0) and then takes every outline
                    // point, so each triangle spans the center and one outline edge. The closing
                    // copy makes the last triangle meet the first. Blending uses the brush color's
                    // alpha.
                    if (brush != null)
                    {
                        GL.Color4(brush.Color);
                        GL.Enable(EnableCap.Blend);
                        GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                        GL.Begin(PrimitiveType.TriangleFan);
                        viewer.Vertex(x0, y0, z0);
                        for (int i = 0; i < Symbol.Length; i++) viewer.Vertex(Symbol[i].X, Symbol[i].Y, z0);
                        GL.End();
                        GL.Disable(EnableCap.Blend);
                        // The depth mask is switched off only after a fill and is turned back
                        // on once the outline is drawn.
                        GL.DepthMask(false);
                    }
                    if (pen != null)
                    {
                        Viewer.SetLineStyle(pen);
                        GL.Enable(EnableCap.Blend);
                        GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                        // LineLoop joins the last point back to the first. Since the last point
                        // already equals the first, that joining segment has zero length.
                        GL.Begin(PrimitiveType.LineLoop);
                        for (int i = 0; i < Symbol.Length; i++) viewer.Vertex(Symbol[i].X, Symbol[i].Y, z0);
                        GL.End();
                        GL.Disable(EnableCap.Blend);
                    }
                    if (brush != null) GL.DepthMask(true);
                    return;
                case SymbolStyle.Asterisk:
                case SymbolStyle.PentaRadial:
                case SymbolStyle.XCross:
                case SymbolStyle.Cross:
                case SymbolStyle.TriRadial:
                case SymbolStyle.BackSlash:
                case SymbolStyle.Slash:
                case SymbolStyle.HorzBar:
                case SymbolStyle.VertBar:
                    // The Lines primitive consumes vertices in pairs, so each center and tip pair
                    // is one separate spoke. Pen width and color are applied directly here instead
                    // of through Viewer.SetLineStyle.
                    if (pen != null)
                    {
                        GL.LineWidth(pen.Width);
                        GL.Color4(pen.Color);
                        GL.Enable(EnableCap.Blend);
                        GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                        GL.Begin(PrimitiveType.Lines);
                        for (int i = 0; i < Symbol.Length; i++)
                        {
                            viewer.Vertex(x0, y0, z0);
                            viewer.Vertex(Symbol[i].X, Symbol[i].Y, z0);
                        }
                        GL.End();
                        GL.Disable(EnableCap.Blend);
                    }
                    return;
                case SymbolStyle.North:
                case SymbolStyle.East:
                case SymbolStyle.West:
                case SymbolStyle.South:
                case SymbolStyle.Flow:
                case SymbolStyle.WithdrawalReturn:
				case SymbolStyle.Structure:
                case SymbolStyle.JetPlume:
                    
					// The letter and table styles are drawn as one open LineStrip in point order.
					// The retraced edges of Flow and JetPlume and the returns to center in
					// WithdrawalReturn form part of the drawing. The brush is not used.
					if (pen != null)
                    {
                        GL.LineWidth(pen.Width);
                        GL.Color4(pen.Color);
                        GL.Enable(EnableCap.Blend);
                        GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                        GL.Begin(PrimitiveType.LineStrip);
                        for (int i = 0; i < Symbol.Length; i++) viewer.Vertex(Symbol[i].X, Symbol[i].Y, z0);
                        GL.End();
                        GL.Disable(EnableCap.Blend);
                    }
                    return;
                default:
                    return;
            }
        }

        public static Bitmap Bitmap(Pen pen, Brush brush, SymbolStyle style, float size)
        {
            // The image is (int)size pixels square, which truncates: size 12.7 gives a 12×12
            // bitmap while the symbol is laid out for 12.7 and centered at 6.35.
            float radius = 0.5f * size;
            Bitmap Texture = new Bitmap((int)size, (int)size);
            using (Graphics grafix = Graphics.FromImage(Texture))
            {
                grafix.Clear(Color.White);
                // The style's integer value goes to DrawShape, so any style whose value is above
                // 30 is drawn there as text.
                DrawShape(grafix, pen, brush, (int)style, radius, radius, 2.0f * radius);
            }
            // MakeTransparent is called with no color, so the color removed is the one GDI+
            // chooses by default.
            Texture.MakeTransparent();
            return Texture;
        }

		public static int GenerateSymbolTexture(Pen pen, Brush brush, SymbolStyle style, float size)
		{
			// The steps run in order: render the bitmap, create and bind a texture name, upload
			// the pixels, then release the bitmap. The returned texture name belongs to the
			// caller.
			Bitmap Texture = Bitmap(pen, brush, style, size);
			// Generate and bind Texture
			TextureTarget target = TextureTarget.Texture2D;
			GL.Enable(EnableCap.Texture2D);
			int texture = GL.GenTexture();
			GL.BindTexture(target, texture);
			// Modulate multiplies each texel by the current color, so the color set at draw time
			// tints the symbol.
			GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, 
                (int)TextureEnvMode.Modulate);
			GL.TexParameter(target, TextureParameterName.TextureMinFilter, 9729);
			GL.TexParameter(target, TextureParameterName.TextureMagFilter, 9729);
			// In memory, Format32bppArgb pixels are stored as B, G, R, A bytes on little-endian
			// machines, which is why the upload declares PixelFormat.Bgra with UnsignedByte.
			System.Drawing.Imaging.BitmapData data = Texture.LockBits(
				new Rectangle(0, 0, Texture.Width, Texture.Height),
				System.Drawing.Imaging.ImageLockMode.ReadOnly,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			GL.TexImage2D(target, 0, PixelInternalFormat.Rgba,
				data.Width, data.Height, 0, PixelFormat.Bgra,
				PixelType.UnsignedByte, data.Scan0);
			// GL.Finish waits for the issued commands before UnlockBits ends access to the pixel
			// buffer and Dispose releases the bitmap.
			GL.Finish();
			Texture.UnlockBits(data);
			Texture.Dispose();
			// Only the Texture2D enable is switched off; the new texture stays bound to the
			// Texture2D target after return.
			GL.Disable(EnableCap.Texture2D);
            ErrorCode err = GL.GetError();
			return texture;
		}

        /// <summary>
        /// This instance method writes the static Textures array and replaces any earlier one.
        /// Entry i is built from (SymbolStyle)i, so entry i matches a style only when the enum
        /// values run from 0 to one less than the number of names.
        /// </summary>
        public void GenerateAllSymbolTextures(Pen pen, Brush brush, float size)
        {
            string[] names = Enum.GetNames(typeof(SymbolStyle));
            int len = names.Length;
            Textures = new int[len];
            for (int i = 0; i < len; i++) Textures[i] = GenerateSymbolTexture(pen, brush, (SymbolStyle)i, size);
        }
    }
}
