/*
 * Tests line segments against each other and against the square outline of a symbol, and records
 * where a hit was found. Each public check first resets the shared fields _Xi and _Yi to -1, then
 * leaves any found point in them, so GetIntersectionPoint must be read right after the check it
 * belongs to and before the next one. IsSymbolIntersecting builds four edges of a symbol and
 * passes each to CheckLineSymbolIntersection in turn, while IsLineIntersecting works alone with
 * tolerances.
 */
using System;
using System.Drawing;

namespace DRAVEVIO.SCLTool.SLDGenerate
{
    public class IntersectionChecker
    {
        #region Constant Declarations

        /// <summary>
        /// Tolerance, in coordinate units, used when one of the two lines is vertical: an endpoint
        /// within 3 of the vertical line's x still counts.
        /// </summary>
        private const int OFFSET = 3;
        /// <summary>
        /// Tolerance for sloped lines in IsLineIntersecting: an endpoint whose y is within 4 of the
        /// other line's rounded y at that x counts as touching.
        /// </summary>
        private const int _SYMBOLOFFSET = 4;
        /// <summary>
        /// Both stored coordinates are reset to this before each public check, so
        /// GetIntersectionPoint returns (-1, -1) if a check stored nothing.
        /// </summary>
        private const int ROUNDHELPCOORDINATE = -1;

        #endregion Constant Declarations

        #region Private Declarations

        private double _Xi;
        private double _Yi;

        #endregion Private Declarations

        #region Constructor

        public IntersectionChecker()
        {
            _Xi = ROUNDHELPCOORDINATE;
            _Yi = ROUNDHELPCOORDINATE;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Decides whether two lines meet within a tolerance and stores the meeting point. Two
        /// vertical lines return false at once, one vertical line is handled with OFFSET, and
        /// otherwise each line is turned into y = slope * x + constant and compared.
        /// </summary>
        public bool IsLineIntersecting(LineNode FirstLine, LineNode SecondLine)
        {
            _Xi = ROUNDHELPCOORDINATE;
            _Yi = ROUNDHELPCOORDINATE;

            bool IsFirstSlopeInfinity = false;
            bool IsSecondSlopeInfinity = false;
            if (FirstLine.X1 == FirstLine.X2)
            {
                IsFirstSlopeInfinity = true;
            }

            if (SecondLine.X1 == SecondLine.X2)
            {
                IsSecondSlopeInfinity = true;
            }

            if (IsFirstSlopeInfinity)
            {
                if (IsSecondSlopeInfinity)
                {
                    return false;
                }
            }

            if (IsFirstSlopeInfinity || IsSecondSlopeInfinity)
            {
                if (IsSecondSlopeInfinity)
                {
                    LineNode temp = SecondLine;
                    SecondLine = FirstLine;
                    FirstLine = temp;
                }

                // Example: FirstLine from (10, 0) to (10, 20), SecondLine from (12, 5) to (30, 5);
                // X1 = 12 lies within 7..13 and Y1 = 5 within -3..23, so (10, 5) is stored. The y
                // range assumes FirstLine.Y1 is the lower end.
                if (SecondLine.X1 >= FirstLine.X1 - OFFSET && SecondLine.X1 <= FirstLine.X1 + OFFSET)
                {
                    _Xi = FirstLine.X1;
                    if (SecondLine.Y1 >= FirstLine.Y1 - OFFSET && SecondLine.Y1 <= FirstLine.Y2 + OFFSET)
                    {
                        _Yi = SecondLine.Y1;

                        return true;
                    }
                }
                // Same test for the other end of SecondLine; the else branch below runs only when
                // this second end is not near the vertical line.
                if (SecondLine.X2 >= FirstLine.X1 - OFFSET && SecondLine.X2 <= FirstLine.X1 + OFFSET)
                {
                    _Xi = FirstLine.X1;
                    if (SecondLine.Y2 >= FirstLine.Y1 - OFFSET && SecondLine.Y2 <= FirstLine.Y2 + OFFSET)
                    {
                        _Yi = SecondLine.Y2;

                        return true;
                    }
                }
                else if (FirstLine.X1 - OFFSET >= SecondLine.X1 && FirstLine.X1 + OFFSET <= SecondLine.X2)
                {
                    // Reached when SecondLine spans the vertical line's x with at least OFFSET to
                    // spare on both sides (this assumes SecondLine.X1 < X2); then an end of the
                    // vertical line must lie within SecondLine's y range.
                    _Xi = FirstLine.X1;
                    if (FirstLine.Y1 >= SecondLine.Y1 - OFFSET && FirstLine.Y1 <= SecondLine.Y2 + OFFSET)
                    {
                        _Yi = FirstLine.Y1;

                        return true;
                    }
                    else if (FirstLine.Y2 >= SecondLine.Y1 - OFFSET && FirstLine.Y2 <= SecondLine.Y2 + OFFSET)
                    {
                        _Yi = FirstLine.Y2;

                        return true;
                    }
                }

                return false;
            }

            // Slope and y-intercept of each line; for (0, 2) to (4, 10) the slope is 8 / 4 = 2 and
            // the constant is (4 * 2 - 0 * 10) / 4 = 2, giving y = 2x + 2.
            double FirstSlope = (FirstLine.Y2 - FirstLine.Y1) / (FirstLine.X2 - FirstLine.X1);
            double FirstConstant = ((FirstLine.X2 * FirstLine.Y1) - (FirstLine.X1 * FirstLine.Y2)) / (FirstLine.X2 - FirstLine.X1);

            double SecondSlope = (SecondLine.Y2 - SecondLine.Y1) / (SecondLine.X2 - SecondLine.X1);
            double SecondConstant = ((SecondLine.X2 * SecondLine.Y1) - (SecondLine.X1 * SecondLine.Y2)) / (SecondLine.X2 - SecondLine.X1);


            // Similar lines, But aligned differently
            if (FirstSlope == SecondSlope)
            {
                // Equal slopes count only when one line ends exactly where the other starts; the
                // point is stored and the method returns true.
                if (SecondLine.Y2 == FirstLine.Y1 && SecondLine.X2 == FirstLine.X1)
                {
                    _Xi = SecondLine.X2;
                    _Yi = SecondLine.Y2;
                }
                else if (SecondLine.Y1 == FirstLine.Y2 && SecondLine.X1 == FirstLine.X2)
                {
                    _Xi = SecondLine.X1;
                    _Yi = SecondLine.Y1;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Only SecondLine's endpoints are tested, each against FirstLine's equation
                // extended over every x and rounded to a whole number; with y = 2x + 2 and
                // SecondLine starting at (3, 10), the line gives 8 and 6 <= 8 <= 14, so (3, 10) is
                // stored.
                if (SecondLine.Y1 - _SYMBOLOFFSET <= System.Math.Round(FirstSlope * SecondLine.X1 + FirstConstant, 0) && 
                    SecondLine.Y1 + _SYMBOLOFFSET >= System.Math.Round(FirstSlope * SecondLine.X1 + FirstConstant, 0))
                {
                    _Xi = SecondLine.X1;
                    _Yi = SecondLine.Y1;

                    return true;
                }
                else if (SecondLine.Y2 - _SYMBOLOFFSET <= System.Math.Round(FirstSlope * SecondLine.X2 + FirstConstant, 0) && 
                    SecondLine.Y2 + _SYMBOLOFFSET >= System.Math.Round(FirstSlope * SecondLine.X2 + FirstConstant, 0))
                {
                    _Xi = SecondLine.X2;
                    _Yi = SecondLine.Y2;

                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Exact segment intersection used for symbol edges, with no tolerance except that slopes
        /// equal to one decimal place count as parallel. The vertical-case range tests assume the
        /// spanning line has X1 &lt;= X2 and Y1 &lt;= Y2, which holds for the edges
        /// IsSymbolIntersecting builds.
        /// </summary>
        private bool CheckLineSymbolIntersection(LineNode Line, LineNode SymbolLine, SymbolDirection Dir)
        {
            bool IsFirstSlopeInfinity = false;
            bool IsSecondSlopeInfinity = false;
            if (Line.X1 == Line.X2)
            {
                IsFirstSlopeInfinity = true;
            }

            if (SymbolLine.X1 == SymbolLine.X2)
            {
                IsSecondSlopeInfinity = true;
            }

            if (IsFirstSlopeInfinity)
            {
                if (IsSecondSlopeInfinity)
                {
                    return false;
                }
            }

            if (IsFirstSlopeInfinity)
            {
                // Vertical Line against a sloped edge: the edge's y at Line's x must lie within
                // Line's y range.
                if (Line.X1 >= SymbolLine.X1 && Line.X1 <= SymbolLine.X2)
                {
                    double SymbolSlope = (SymbolLine.Y2 - SymbolLine.Y1) / (SymbolLine.X2 - SymbolLine.X1);
                    double SymbolConstant = ((SymbolLine.X2 * SymbolLine.Y1) - (SymbolLine.X1 * SymbolLine.Y2)) / (SymbolLine.X2 - SymbolLine.X1);

                    _Xi = Line.X1;
                    _Yi = (SymbolSlope * Line.X1) + SymbolConstant;

                    if (_Yi >= Line.Y1 && _Yi <= Line.Y2)
                    {
                        return true;
                    }
                }
                return false;
            }

            if (IsSecondSlopeInfinity)
            {
                if (SymbolLine.X1 >= Line.X1 && SymbolLine.X1 <= Line.X2)
                {
                    double LineSlope = (Line.Y2 - Line.Y1) / (Line.X2 - Line.X1);
                    double LineConstant = ((Line.X2 * Line.Y1) - (Line.X1 * Line.Y2)) / (Line.X2 - Line.X1);
                    _Xi = SymbolLine.X1;
                    _Yi = (LineSlope * SymbolLine.X1) + LineConstant;
                    if (_Yi >= SymbolLine.Y1 && _Yi <= SymbolLine.Y2)
                    {
                        return true;
                    }
                }
                return false;
            }
            double FirstSlope = (Line.Y2 - Line.Y1) / (Line.X2 - Line.X1);
            double FirstConstant = ((Line.X2 * Line.Y1) - (Line.X1 * Line.Y2)) / (Line.X2 - Line.X1);

            double SecondSlope = (SymbolLine.Y2 - SymbolLine.Y1) / (SymbolLine.X2 - SymbolLine.X1);
            double SecondConstant = ((SymbolLine.X2 * SymbolLine.Y1) - (SymbolLine.X1 * SymbolLine.Y2)) / (SymbolLine.X2 - SymbolLine.X1);

            // Check if lines are similar
            if (System.Math.Round(FirstSlope, 1) == System.Math.Round(SecondSlope, 1))
            {
                // Rounding to one decimal means slopes 0.52 and 0.48 both become 0.5 and are
                // treated as parallel, returning false.
                return false;
            }

            // Solves slope1 * x + c1 = slope2 * x + c2; for y = x and y = -x + 4, x = (0 - 4) /
            // (-1 - 1) = 2 and y = (-1 * 0 - 1 * 4) / -2 = 2.
            _Xi = (FirstConstant - SecondConstant) / (SecondSlope - FirstSlope);
            _Yi = ((SecondSlope * FirstConstant) - (FirstSlope * SecondConstant)) / (SecondSlope - FirstSlope);

            // Each product is <= 0 only when the point lies within or on the ends of a coordinate
            // range.
            if ((Line.X1 - _Xi) * (Line.X2 - _Xi) <= 0 
                && (SymbolLine.X1 - _Xi) * (SymbolLine.X2 - _Xi) <= 0
                && (Line.Y1 - _Yi) * (Line.Y2 - _Yi) <= 0
                && (SymbolLine.Y1 - _Yi) * (SymbolLine.Y2 - _Yi) <= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Treats the symbol as a square centred on (Xm, Ym) whose side is Size cast to int, and
        /// tests its top, bottom, left and right edges in that order; the first edge hit returns
        /// true with its point stored.
        /// </summary>
        public bool IsSymbolIntersecting(LineNode Line, SymbolNode Symbol)
        {
            _Xi = ROUNDHELPCOORDINATE;
            _Yi = ROUNDHELPCOORDINATE;
            bool IsIntersecting = false;
            LineNode symbolline = new LineNode();
            
            // Half the side uses integer division: if Size converts to 20 and the centre is (100,
            // 50), the top edge runs from (90, 40) to (110, 40).
            symbolline.Y1 = Symbol.Ym - (int)Symbol.Size / 2;
            symbolline.Y2 = Symbol.Ym - (int)Symbol.Size / 2;
            symbolline.X1 = Symbol.Xm - (int)Symbol.Size / 2;
            symbolline.X2 = Symbol.Xm + (int)Symbol.Size / 2;
            IsIntersecting = CheckLineSymbolIntersection(Line, symbolline, SymbolDirection.north);
            if (IsIntersecting)
            {
                return true;
            }

            symbolline.Y1 = Symbol.Ym + (int)Symbol.Size / 2;
            symbolline.Y2 = Symbol.Ym + (int)Symbol.Size / 2;
            symbolline.X1 = Symbol.Xm - (int)Symbol.Size / 2;
            symbolline.X2 = Symbol.Xm + (int)Symbol.Size / 2;
            IsIntersecting = CheckLineSymbolIntersection(Line, symbolline, SymbolDirection.south);
            if (IsIntersecting)
            {
                return true;
            }

            symbolline.Y1 = Symbol.Ym - (int)Symbol.Size / 2;
            symbolline.Y2 = Symbol.Ym + (int)Symbol.Size / 2;
            symbolline.X1 = Symbol.Xm - (int)Symbol.Size / 2;
            symbolline.X2 = Symbol.Xm - (int)Symbol.Size / 2;
            IsIntersecting = CheckLineSymbolIntersection(Line, symbolline, SymbolDirection.west);
            if (IsIntersecting)
            {
                return true;
            }

            symbolline.Y1 = Symbol.Ym - (int)Symbol.Size / 2;
            symbolline.Y2 = Symbol.Ym + (int)Symbol.Size / 2;
            symbolline.X1 = Symbol.Xm + (int)Symbol.Size / 2;
            symbolline.X2 = Symbol.Xm + (int)Symbol.Size / 2;
            IsIntersecting = CheckLineSymbolIntersection(Line, symbolline, SymbolDirection.east);
            if (IsIntersecting)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Truncates the stored doubles to int, so 2.9 becomes 2. Read it only after a true result,
        /// because some false paths still write _Xi or _Yi.
        /// </summary>
        public Point GetIntersectionPoint()
        {
            return new Point( (int)_Xi, (int)_Yi);
        }

        #endregion Public Methods
    }
}
