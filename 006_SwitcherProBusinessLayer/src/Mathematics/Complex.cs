/*
 * Holds a complex number in both rectangular and polar form at once, and supplies arithmetic and
 * elementary functions over it. Every setter and constructor recomputes the other form, so
 * real/imag and mag/phase always describe the same point, with phase kept in degrees. Operators
 * build a fresh result through the parameterless constructor and then assign real and imag, which
 * lets the setters fill in the polar side. Exp, Log, Arg and Abs work in radians on the
 * rectangular parts, and Cos, Sin and Pow are built from Exp and Log.
 */
using System;
using System.Linq;

namespace SwitcherPro.BusinessLayer.Mathematics
{
    public class Complex
    {
        /// <summary>
        /// Cartesian and polar values are cached side by side; _phase is in degrees, and _mag is
        /// non-negative whenever it is derived from the rectangular parts.
        /// </summary>
        private Double _real;
        private Double _imag;
        private Double _phase;
        private Double _mag;

        public Double real
        {
            get
            {
                return _real;
            }
            set
            {
                _real = value;
                // Setting one rectangular part rebuilds both polar fields from the current pair,
                // so setting real and then imag leaves a consistent state after the second call.
                updatePolarFromCartesian();
            }
        }

        public Double imag
        {
            get
            {
                return _imag;
            }
            set
            {
                _imag = value;
                updatePolarFromCartesian();
            }
        }

        public Double phase
        {
            get
            {
                return _phase;
            }
            set
            {
                _phase = value;
                // Phase is read as degrees. Assigning 90 with mag 2 gives real ≈ 0 and imag 2, and
                // the stored phase is not wrapped, so 450 stays 450.
                updateCartesianFromPolar();
            }
        }

        public Double mag
        {
            get
            {
                return _mag;
            }
            set
            {
                _mag = value;
                updateCartesianFromPolar();
            }
        }

        /// <summary>
        /// Returns 1 to 4 counterclockwise from the positive real axis, or 0 for any point on an
        /// axis, including the origin.
        /// </summary>
        public Int32 quadrant
        {
            get
            {
                return findTheQuadrant();
            }
        }

        private void updateCartesianFromPolar()
        {
            // Degrees are converted to radians before Cos and Sin. Mag 2 with phase 180 gives real
            // −2 and imag ≈ 2.4e-16 rather than exactly 0.
            _real = _mag * Math.Cos(_phase * Math.PI / 180);
            _imag = _mag * Math.Sin(_phase * Math.PI / 180);
        }

        private void updatePolarFromCartesian()
        {
            // Atan2 yields a phase in (−180, 180] degrees and handles real = 0, so (−1, 0) gives
            // 180 and (0, −1) gives −90.
            double theta = Math.Atan2(_imag, _real);
            _phase = (180 / Math.PI) * theta;
            _mag = Math.Sqrt(Math.Pow(_real, 2) + Math.Pow(_imag, 2));
        }

        private Int32 findTheQuadrant()
        {
            if (_real > 0 & _imag > 0)
            {
                return 1;
            }
            else if (_real > 0 & _imag < 0)
            {
                return 4;
            }
            else if (_real < 0 & _imag > 0)
            {
                return 2;
            }
            else if (_real < 0 & _imag < 0)
            {
                return 3;
            }
            // Reached whenever either part is exactly zero.
            return 0;
        }

        public Complex(Double RealPart, Double ImaginaryPart)
        {
            _real = RealPart;
            _imag = ImaginaryPart;
            _phase = 0;
            _mag = 0;
            // Phase and magnitude are derived from the given parts; (3, 4) yields mag 5 and phase
            // ≈ 53.13.
            updatePolarFromCartesian();
        }

        public Complex()
        {
            _imag = 0;
            _mag = 0;
            _real = 0;
            _phase = 0;
        }

        #region math operatiors with baked in complex return
        //Addition
        public static Complex operator +(Complex c1, Double r1)
        {
            // The default constructor starts at zero, and the two setter calls then rebuild phase
            // and magnitude for the sum.
            Complex cTemp = new Complex();

            cTemp.real = c1.real + r1;
            cTemp.imag = c1.imag;

            return cTemp;
        }

        public static Complex operator +(Double r1, Complex c1)
        {
            return (c1 + r1);
        }

        public static Complex operator +(Complex c1, Complex c2)
        {
            Complex returnValue = new Complex();

            returnValue.real = c1._real + c2._real;
            returnValue.imag = c1._imag + c2._imag;

            return returnValue;
        }

        //Subtraction
        // lhs is double, rhs is complex
        public static Complex operator -(Double lhs, Complex rhs)
        {
            // Computed as (−rhs) + lhs: 5 − (2 + 3i) becomes −2 − 3i with 5 added to the real
            // part, giving 3 − 3i.
            Complex cReturn = rhs*(-1);
            cReturn.real += lhs;
            return cReturn;
        }

        // lhs is complex, rhs is double
        public static Complex operator -(Complex lhs, Double rhs)
        {
            Complex complexReturn = new Complex();
                complexReturn.real = lhs.real - rhs;
                complexReturn.imag = lhs.imag;
                return complexReturn;
        }

        // lhs and rhs are both complex
        public static Complex operator -(Complex lhs, Complex rhs)
        {
            Complex complexReturn = new Complex();
                complexReturn.real = lhs._real - rhs._real;
                complexReturn.imag = lhs._imag - rhs._imag;
                return complexReturn;
        }

        //multiplication
        //Values Passed in will be Rectangular by definition..
        public static Complex operator *(Complex c1, Double r1)
        {
            Complex returnValue = new Complex();
                returnValue.real = c1.real*r1;
                returnValue.imag = c1.imag * r1;

            return returnValue;
        }

        public static Complex operator *(Double r1, Complex c1)
        {
            return c1 * r1;
        }

        public static Complex operator *(Complex c1, Complex c2)
        {
            Complex cReturn = new Complex();
                // (a + bi)(c + di) = (ac − bd) + (bc + ad)i, so (1 + 2i)(3 + 4i) gives −5 + 10i.
                cReturn.real = (c1._real * c2._real) - (c1._imag * c2._imag);
                cReturn.imag = (c1._imag * c2._real) + (c1._real * c2._imag);

            return cReturn;
        }

        //Division
        //division by a double using COMPLEX.
        public static Complex operator /(Complex c1, Double r1)
        {
            Complex cReturn = new Complex();
                cReturn.real = c1.real / r1;
                cReturn.imag = c1.imag / r1;

            return cReturn;
        }

        public static Complex operator /(Double r1, Complex c1)
        {
            Complex cReturn = new Complex();
            // Multiplies r1 by the conjugate of c1 over |c1|²: 2 / (1 + i) gives 2/2 − (2/2)i = 1
            // − i.
            cReturn.real = (r1 * c1.real) / (Math.Pow(c1.real, 2.0) + Math.Pow(c1.imag, 2.0));
            cReturn.imag = (-1 * r1 * c1.imag) / (Math.Pow(c1.real, 2.0) + Math.Pow(c1.imag, 2.0));

            return cReturn;
        }

        public static Complex operator /(Complex c1, Complex c2)
        {
            Complex cReturn = new Complex();
            // The numerator is c1 times the conjugate of c2. For (1 + 2i) / (1 + i) the real part
            // is (1·1 + 2·1)/2 = 1.5 and the imaginary part is (1·2 − 1·1)/2 = 0.5.
            cReturn.real = ((c1._real * c2._real) + (c1._imag * c2._imag)) / (Math.Pow(c2._real, 2.0) + Math.Pow(c2._imag, 2.0));
            cReturn.imag = ((c2._real * c1._imag) - (c1._real * c2._imag)) / (Math.Pow(c2._real, 2.0) + Math.Pow(c2._imag, 2.0));

            return cReturn;
        }
        #endregion

        /// <summary>
        /// A real number is a complex number with no imaginary part.
        /// </summary>
        public static implicit operator Complex(Double r1)
        {
            // Lets a double be passed wherever a Complex parameter is expected, such as Log(2.0).
            return new Complex(r1, 0.0);
        }

        /// <summary>
        /// Angle in degrees, from 0 to 360.
        /// </summary>
        public double Angle()
        {
            return Angle(true, false);
        }

        /// <summary>
        /// Angle from 0 to 360 degrees (or 0 to 2 pi radians).
        /// </summary>
        public double Angle(bool degrees)
        {
            return Angle(degrees, false);
        }

        ///Adjust Phase Degrees to Angle in degrees or radian.
        public double Angle(bool degrees, bool relative)
        {
            // Reads the stored degree phase. With relative false, negatives are shifted by 360, so
            // −90 becomes 270.
            double theta = _phase;
            int quad = findTheQuadrant();
            if (!relative)
            {
                if (theta < 0)
                {
                    theta = 360.0 + theta;
                }
            }
            else
            {
                // Relative mode measures from the nearest real half-axis, so a quadrant 2 phase of
                // 135 becomes 45. For points off the axes, the theta < 0 branch in quadrant 2, the
                // theta ≥ 0 branches in quadrants 3 and 4 and a negative theta in quadrant 1 occur
                // only after phase was assigned directly, since Atan2 never returns those signs
                // there.
                if (quad == 2)
                {
                    if (theta < 0)
                    {
                        theta = 180 + theta;
                    }
                    else
                    {
                        theta = 180.0 - theta;
                    }
                }
                else if (quad == 3)
                {
                    if (theta < 0)
                    {
                        // Quadrant 3 stays negative: −135 becomes −45.
                        theta = -180 - theta;
                    }
                    else
                    {
                        theta -= 180.0;
                    }
                }
                else if (quad == 4)
                {
                    if (theta < 0)
                    {
                        // Quadrant 4 is reported positive: −45 becomes 45.
                        theta = -1.0 * theta;
                    }
                    else
                    {
                        theta = 360.0 - theta;
                    }
                }
                else//Always Positive in Quad1
                {
                    // This branch also takes on-axis points (quadrant 0), so the −90 phase of (0,
                    // −1) becomes 270.
                    if (theta < 0)
                    {
                        theta = 360.0 + theta;
                    }
                }
            }
            if (!degrees)
            {
                // Radian conversion is applied last, so 270 becomes about 4.712.
                theta = theta * Math.PI / 180.0;
            }
            return theta;
        }

        //Basic exponential function
        static public Complex Exp(Complex a)
        {
            // e^(x + iy) = e^x(cos y + i sin y). Here y is taken as radians, unlike the
            // degree-based phase property.
            return new Complex(Math.Exp(a.real) * Math.Cos(a.imag), Math.Exp(a.real) * Math.Sin(a.imag));
        }

        static public Complex operator -(Complex a)
        {
            return new Complex(-1.0 * a.real, -1.0 * a.imag);
        }

        //Static method to find the imaginary value.
        static public Complex I
        {
            get
            {
                return new Complex(0, 1);
            }
        }

        static public Complex Cos(Complex a)
        {
            // Euler form (e^(iz) + e^(−iz)) / 2, using the double * Complex operator and unary
            // minus.
            return 0.5 * (Exp(I * a) + Exp(-I * a));
        }

        static public Complex Sin(Complex a)
        {
            // Divides by 2i through the Complex / Complex operator, giving (e^(iz) − e^(−iz)) /
            // (2i).
            return (Exp(I * a) - Exp(-1.0 * I * a)) / (2.0 * I);
        }

        // Complex Power:  pow((r1, theta1), (r2, theta2))
        static public Complex Pow(Complex a, Complex b)
        {
            // Principal-value power e^(b·ln a), with ln taken from Log below.
            return Exp(b * Log(a));
        }

        // Complex Power:  pow(r1, theta1, theta2)
        static public Complex Pow(double a, Complex b)
        {
            // Uses the real Math.Log, so a must be positive for a finite logarithm, because
            // Math.Log returns NaN for negative input.
            return Exp(b * Math.Log(a));
        }

        // Complex Power:  pow((r1, theta1), theta2)
        static public Complex Pow(Complex a, double b)
        {
            return Exp(b * Log(a));
        }

        /// <summary>
        /// Calculates the Argument of a complex number.
        /// Formula comes from HP15C calculator manual.
        /// </summary>
        static public double Arg(Complex a)
        {
            // Returns radians in (−π, π], unlike the degree-based phase property. For −1 − i this
            // is atan(1) − π = −3π/4, and for −1 + i it is π − atan(1) = 3π/4.
            if (a.real < 0)
            {
                if (a.imag < 0)
                {
                    return Math.Atan(a.imag / a.real) - Math.PI;
                }
                else
                {
                    return Math.PI - Math.Atan(-1 * a.imag / a.real);
                }
            }
            else
            {
                return Math.Atan(a.imag / a.real);
            }
        }

        /// <summary>
        /// Logarithmic function that mimics many math packages.
        /// </summary>
        static public Complex Log(Complex a)
        {
            // Principal natural log, with ln|a| as the real part and Arg in radians as the
            // imaginary part; ln(−1) gives 0 + πi.
            return new Complex(Math.Log(Abs(a)), Arg(a));
        }

        static public double Abs(Complex a)
        {
            // The same quantity as mag, recomputed from the rectangular parts instead of read from
            // the cached field.
            return Math.Sqrt((a.imag * a.imag) + (a.real * a.real));
        }
    }
}
