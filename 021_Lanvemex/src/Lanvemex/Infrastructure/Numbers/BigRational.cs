/*
 * Holds an exact fraction as a pair of BigIntegers and supplies arithmetic, comparison and
 * conversion for it. Most constructors, and every arithmetic operator through them, call
 * Normalize, which keeps the denominator non-negative and divides out the greatest common divisor,
 * so equal finite values end up with the same fields. A zero denominator stands for infinity, with
 * the numerator's sign giving its direction. Comparison goes through Cmp, which tries double
 * approximations before exact cross-multiplication, and most IConvertible conversions divide the
 * two parts as doubles.
 */
using System;
using System.Numerics;

namespace Lanvemex.Infrastructure.Numbers
{
    public struct BigRational : IComparable<BigRational>, IEquatable<BigRational>, IConvertible
    {
        private BigInteger m_numerator;
        private BigInteger m_denominator;

        /// <summary>
        /// Builds the exact value of a finite double, e.g. 3.0: frexp gives 0.75 and exponent 2,
        /// one loop pass turns 0.75·2^52 into numerator 3·2^50 with e = 2 − 52 = −50, so the
        /// denominator becomes 2^50 and Normalize reduces the pair to 3/1.
        /// </summary>
        public BigRational(double x)
        {
            m_numerator = new BigInteger(0);
            m_denominator = new BigInteger(1);
            // Represent double exactly as a fraction
            if (x != 0.0)
            {
                bool neg = x < 0;
                if (neg)
                    x = -x;
                int exponent;
                x = frexp(x, out exponent);

                long e = exponent;
                int i = 0;
                // Each pass moves the next 52 bits of the fraction into the numerator; a mantissa
                // from frexp has 53 significant bits, so x reaches zero after at most two passes
                // and the 256 cap only bounds the loop.
                while (x != 0.0 && i++ < 256)
                {
                    // 4503599627370496 is 2^52, matching the 52-bit shift of the numerator and the
                    // 52 taken off e.
                    x *= 4503599627370496.0;
                    double rem = Math.Floor(x);
                    x -= rem;
                    m_numerator = m_numerator << 52;
                    m_numerator = m_numerator + (long)rem;
                    e -= 52;
                }

                // adjust exponent
                if (e > 0)
                    m_numerator = m_numerator * BigInteger.Pow(2, (int)e);
                else if (e < 0)
                    m_denominator = m_denominator * BigInteger.Pow(2, (int)-e);
                // The sign is stripped before frexp and put back at the end, so the loop only sees
                // a positive mantissa.
                if (neg)
                    m_numerator = -m_numerator;
            }
            Normalize();
        }

        public BigRational(int n)
        {
            m_numerator = new BigInteger(n);
            m_denominator = new BigInteger(1);
        }

        public BigRational(BigInteger n)
        {
            m_numerator = n;
            m_denominator = new BigInteger(1);
        }

        /// <summary>
        /// A zero n is kept and becomes an infinity, e.g. (5, 0) turns into 1/0 because Gcd(5, 0)
        /// is 5.
        /// </summary>
        public BigRational(int m, int n)
        {
            m_numerator = new BigInteger(m);
            m_denominator = new BigInteger(n);
            Normalize();
        }

        public BigRational(long m, long n)
        {
            m_numerator = new BigInteger(m);
            m_denominator = new BigInteger(n);
            Normalize();
        }

        public BigRational(BigInteger m, BigInteger n)
        {
            m_numerator = m;
            m_denominator = n;
            Normalize();
        }

        /// <summary>
        /// Copies the fields without Normalize, so the copy keeps whatever form the source has.
        /// </summary>
        public BigRational(BigRational other)
        {
            m_numerator = other.m_numerator;
            m_denominator = other.m_denominator;
        }

        /// <summary>
        /// Cross-multiplies into a common denominator and lets Normalize reduce the result, e.g.
        /// 1/2 + 1/3 = (3 + 2)/6 = 5/6.
        /// </summary>
        public static BigRational operator +(BigRational r1, BigRational r2)
        {
            return new BigRational(r1.m_numerator * r2.m_denominator + r2.m_numerator * r1.m_denominator, r1.m_denominator*r2.m_denominator);
        }

        public static BigRational operator -(BigRational r1, BigRational r2)
        {
            return new BigRational(r1.m_numerator * r2.m_denominator - r2.m_numerator * r1.m_denominator, r1.m_denominator * r2.m_denominator);
        }

        public static BigRational operator -(BigRational r1)
        {
            return new BigRational(-r1.m_numerator, r1.m_denominator);
        }

        public static BigRational operator *(BigRational r1, BigRational r2)
        {
            return new BigRational(r1.m_numerator * r2.m_numerator, r1.m_denominator * r2.m_denominator);
        }

        /// <summary>
        /// Dividing by a zero value leaves a zero denominator, which Normalize turns into ±1/0, or
        /// keeps as 0/0 when the dividend is also zero.
        /// </summary>
        public static BigRational operator /(BigRational r1, BigRational r2)
        {
            return new BigRational(r1.m_numerator*r2.m_denominator, r1.m_denominator*r2.m_numerator);
        }

        public static bool operator ==(BigRational r1, BigRational r2)
        {
            return Compare(r1, r2) == 0;
        }

        public static bool operator !=(BigRational r1, BigRational r2)
        {
            return Compare(r1, r2) != 0;
        }

        /// <summary>
        /// Relies on normalized form: a value equal to an integer is stored with denominator 1, so
        /// any other denominator means not equal.
        /// </summary>
        public static bool operator ==(BigRational r1, int r2)
        {
            if (r1.m_denominator != 1)
                return false;
            return r1.m_numerator == r2;
        }

        public static bool operator !=(BigRational r1, int r2)
        {
            if (r1.m_denominator != 1)
                return true;
            return r1.m_numerator != r2;
        }

        public static bool operator ==(int r1, BigRational r2)
        {
            if (r2.m_denominator != 1)
                return false;
            return r2.m_numerator == r1;
        }

        public static bool operator !=(int r1, BigRational r2)
        {
            if (r2.m_denominator != 1)
                return true;
            return r2.m_numerator != r1;
        }

        public static bool operator <(BigRational r1, BigRational r2)
        {
            return Compare(r1, r2) < 0;
        }

        public static bool operator <=(BigRational r1, BigRational r2)
        {
            return Compare(r1, r2) <= 0;
        }

        public static bool operator >(BigRational r1, BigRational r2)
        {
            return Compare(r1, r2) > 0;
        }

        public static bool operator >=(BigRational r1, BigRational r2)
        {
            return Compare(r1, r2) >= 0;
        }

        /// <summary>
        /// r2 * r1.m_denominator is computed as a BigInteger, so large ints cannot overflow here.
        /// </summary>
        public static BigRational operator +(BigRational r1, int r2)
        {
            return new BigRational(r1.m_numerator + r2 * r1.m_denominator, r1.m_denominator);
        }

        public static BigRational operator -(BigRational r1, int r2)
        {
            return new BigRational(r1.m_numerator - r2 * r1.m_denominator, r1.m_denominator);
        }

        public static BigRational operator *(BigRational r1, int r2)
        {
            return new BigRational(r1.m_numerator * r2, r1.m_denominator);
        }

        public static BigRational operator /(BigRational r1, int r2)
        {
            return new BigRational(r1.m_numerator, r1.m_denominator*r2);
        }

        public static bool operator <(BigRational r1, int r2)
        {
            return Cmp(r1, r2) < 0;
        }

        public static bool operator <=(BigRational r1, int r2)
        {
            return Cmp(r1, r2) <= 0;
        }

        public static bool operator >(BigRational r1, int r2)
        {
            return Cmp(r1, r2) > 0;
        }

        public static bool operator >=(BigRational r1, int r2)
        {
            return Cmp(r1, r2) >= 0;
        }

        /// <summary>
        /// Returns only -1, 0 or 1, because Cmp settles a zero operand from the other side's sign.
        /// </summary>
        public static int Sign(BigRational r)
        {
            return Compare(r, new BigRational(0));
        }

        public static BigRational Abs(BigRational r)
        {
            return new BigRational(BigInteger.Abs(r.m_numerator), r.m_denominator);
        }

        /// <summary>
        /// On a tie r1 is returned.
        /// </summary>
        public static BigRational Min(BigRational r1, BigRational r2)
        {
			if (r1 <= r2)
				return r1;
			return r2;
        }

        public static BigRational Max(BigRational r1, BigRational r2)
        {
			if (r1 >= r2)
				return r1;
			return r2;
        }

        /// <summary>
        /// For opposite signs the result is ma − mb, which can be ±2; only its sign carries
        /// meaning.
        /// </summary>
        public static int Compare(BigRational x, BigRational y)
        {
            return Cmp(x, y);
        }

        /// <summary>
        /// 1/0 survives Normalize because the gcd of 1 and 0 is 1.
        /// </summary>
        public static BigRational PositiveInfinity()
        {
            return new BigRational(1, 0);
        }

        public static BigRational NegativeInfinity()
        {
            return new BigRational(-1, 0);
        }

        public static implicit operator BigRational(int n)
        {
            return new BigRational(n);
        }

        public static explicit operator float(BigRational r)
        {
            return (float)r.ToDouble(null);
        }

        public BigInteger Numerator()
        {
            return m_numerator;
        }

        public BigInteger Denominator()
        {
            return m_denominator;
        }

        /// <summary>
        /// After the swap, Normalize moves a negative sign back to the numerator, e.g. -2/3 → 3/-2
        /// → -3/2; the inverse of zero becomes 1/0.
        /// </summary>
        public BigRational Inverse()
        {
            return new BigRational(m_denominator, m_numerator);
        }

        int IComparable<BigRational>.CompareTo(BigRational a)
        {
            return Cmp(this, a);
        }

        bool IEquatable<BigRational>.Equals(BigRational a)
        {
            return Cmp(this, a) == 0;
        }

        public override bool Equals(object obj)
        {
            if (obj is BigRational)
            {
                return ((IEquatable<BigRational>)this).Equals((BigRational)obj);
            }
            return false;
        }

        /// <summary>
        /// Hashing the raw fields agrees with Equals for normalized values, since equal values then
        /// hold identical fields.
        /// </summary>
        public override int GetHashCode()
        {
            return m_numerator.GetHashCode() ^ m_denominator.GetHashCode();
        }

        /// <summary>
        /// BigInteger.Divide truncates toward zero before the cast to ulong.
        /// </summary>
        public ulong ToUInt64(IFormatProvider provider)
        {
            return (ulong)BigInteger.Divide(m_numerator, m_denominator);
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        public double ToDouble(IFormatProvider provider)
        {
            // With a zero denominator a signed numerator maps to an infinity, and 0/0 returns 0
            // from the numerator cast.
            if (m_denominator == 0)
                return m_numerator.Sign > 0 ? double.PositiveInfinity : (m_numerator.Sign < 0 ? double.NegativeInfinity : (double)m_numerator);
            return (double)m_numerator / (double)m_denominator;
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        public float ToSingle(IFormatProvider provider)
        {
            return (float)((double)m_numerator / (double)m_denominator);
        }

        public bool ToBoolean(IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This and the similar conversions divide as doubles, and the cast truncates toward zero,
        /// e.g. -7/2 → -3.5 → -3.
        /// </summary>
        public Int32 ToInt32(IFormatProvider provider)
        {
            return (Int32)((double)m_numerator / (double)m_denominator);
        }

        public UInt16 ToUInt16(IFormatProvider provider)
        {
            return (UInt16)((double)m_numerator / (double)m_denominator);
        }

        public Int16 ToInt16(IFormatProvider provider)
        {
            return (Int16)((double)m_numerator / (double)m_denominator);
        }

        public string ToString(IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        public byte ToByte(IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        public char ToChar(IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        public Int64 ToInt64(IFormatProvider provider)
        {
            // Each part is cast to Int64 before an integer division that truncates toward zero;
            // the BigInteger-to-long cast throws OverflowException when a part does not fit.
            return (Int64)this.m_numerator / (Int64)this.m_denominator;
        }

        public TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }

        public decimal ToDecimal(IFormatProvider provider)
        {
            return (decimal)((double)m_numerator / (double)m_denominator);
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            if (m_denominator == 0)
                return Convert.ChangeType(((IConvertible)this).ToDouble(provider), conversionType, provider);
            else
                return Convert.ChangeType(((IConvertible)this).ToInt64(provider), conversionType, provider);
        }

        public UInt32 ToUInt32(IFormatProvider provider)
        {
            return (UInt32)((double)m_numerator / (double)m_denominator);
        }

        public override string ToString()
        {
             // The text is the double approximation, so 1/3 prints as a rounded decimal rather
             // than as a fraction.
             double r =  ((double)m_numerator / (double)m_denominator);
             return r.ToString();
        }

        /// <summary>
        /// 0/0 is left untouched, because Gcd would return 0 and dividing by it would throw. Equal
        /// parts become 1/1 and opposite parts -1/1, a negative denominator passes its sign to the
        /// numerator, and both parts are then divided by their gcd, e.g. 6/-4 → -6/4 → -3/2.
        /// </summary>
        private void Normalize()
        {
            if (m_numerator.IsZero && m_denominator.IsZero)
                return;
            if (m_numerator == m_denominator)
                m_numerator = m_denominator = 1;
            if(-m_numerator == m_denominator)
            {
                m_numerator = -1;
                m_denominator = 1;
            }
            if(m_denominator < 0)
            {
                m_numerator = -m_numerator;
                m_denominator = -m_denominator;
            }
            BigInteger gcd = Gcd(m_numerator, m_denominator);
            if(gcd != 1)
            {
                m_numerator = m_numerator / gcd;
                m_denominator = m_denominator / gcd;
            }
        }

        /// <summary>
        /// Euclid's algorithm on absolute values; a zero argument returns the other's absolute
        /// value, so Gcd(0, 5) = 5 and 0/5 reduces to 0/1.
        /// </summary>
        private BigInteger Gcd(BigInteger x, BigInteger y)
        {
            int n = x.Sign; int m = y.Sign;
            if (n == 0)
            {
                if (m == 0)
                    return new BigInteger(0);
                else
                    return BigInteger.Abs(y);
            }
            if (m == 0)
                return BigInteger.Abs(x);
            BigInteger a = BigInteger.Abs(x);
            BigInteger b = BigInteger.Abs(y);
            // When a < b, reducing b modulo a keeps the gcd and leaves b below a for the loop,
            // e.g. Gcd(4, 10): b = 10 % 4 = 2, then 4 % 2 = 0 gives 2.
            if (a < b)
                b %= a;
            while (b.Sign != 0)
            {
                BigInteger rem = a % b;
                a = b;
                b = rem;
            }
            return a;
        }

        private static int Cmp(BigRational a, BigRational b)
        {
            int ma = a.m_numerator.Sign;
            int mb = b.m_numerator.Sign;
            if (ma == 0)
                return -mb;
            if (mb == 0)
                return ma;
            // Same signs go on to the value comparison; otherwise the sign difference already
            // orders them.
            int msign = ma - mb;
            if (msign == 0)
            {
                double da = a.ToDouble(null);
                double db = b.ToDouble(null);
                // Double.Epsilon is the smallest positive double, so at ordinary magnitudes adding
                // it leaves da unchanged and any visible difference between the approximations
                // decides.
                if (da + Double.Epsilon < db)
                    return -1;
                if (da - Double.Epsilon > db)
                    return 1;
                // Identical fields mean equal values without any multiplication.
                if (a.m_numerator == b.m_numerator && a.m_denominator == b.m_denominator)
                    return 0;
                // Doubles within 4 units in the last place, including equal doubles from parts too
                // large or too close to tell apart, are settled exactly by cross-multiplying;
                // Normalize's positive denominators keep the inequality's direction.
                if (HH(da, db, 4))
                {
                    BigInteger left = a.m_numerator * b.m_denominator;
                    BigInteger right = b.m_numerator * a.m_denominator;
                    if (left < right)
                        return -1;
                    if (left > right)
                        return 1;
                    return 0;
                }
                if (da < db)
                    return -1;
                return 1;
            }
            else
                return msign;
        }

        /// <summary>
        /// Maps each double's bits onto one ordered integer line, reflecting negatives so that -0.0
        /// and +0.0 both map to 0, then reports whether the two lie at most ulp representable steps
        /// apart.
        /// </summary>
        private static bool HH(double a, double b, int ulp)
        {
            long aInt = BitConverter.DoubleToInt64Bits(a);
            if (aInt < 0)
                aInt = (long)(0x8000000000000000 - (ulong)aInt);
            long bInt = BitConverter.DoubleToInt64Bits(b);
            if (bInt < 0)
                bInt = (long)(0x8000000000000000 - (ulong)bInt);
            return Math.Abs(aInt - bInt) <= ulp;
        }

        private static int Cmp(BigRational a, int b)
        {
            int ma = a.m_numerator.Sign;
            int mb = Math.Sign(b);
            if (ma == 0)
                return -mb;
            if (mb == 0)
                return ma;
            int msign = ma - mb;
            if (msign == 0)
            {
                BigInteger left = a.m_numerator;
                // Exact comparison by scaling the int with the denominator, e.g. 7/2 against 3
                // compares 7 with 6 and returns 1.
                BigInteger right = (BigInteger)b * a.m_denominator;
                if (left < right)
                    return -1;
                if (left > right)
                    return 1;
                return 0;
            }
            else
                return msign;
        }

        /// <summary>
        /// Splits d so that d = mantissa · 2^exponent with the mantissa in [0.5, 1), e.g. 3.0 gives
        /// 0.75 and 2; the stored biased exponent minus 1022 supplies the exponent.
        /// </summary>
        public static double frexp(double d, out int exponent)
        {
            if (d == 0)
            {
                exponent = 0;
                return 0;
            }
            long bits = BitConverter.DoubleToInt64Bits(d);
            exponent = (int)((bits >> 52) & unchecked(0x7FF));
            long exponentBits = bits & 0x7FF0000000000000;
            exponent -= 1022;
            // Zero and subnormal inputs have a zero exponent field, and both return 0 with
            // exponent 0.
            if (exponentBits == 0)
            {
                exponent = 0;
                return 0;
            }
            // Keeping the sign and fraction bits and setting the exponent field to that of 0.5
            // places the value in [0.5, 1).
            bits &= unchecked((long)0x800FFFFFFFFFFFFF);
            // convert to range [0.5, 1)
            bits |= 0x3FE0000000000000;
            return BitConverter.Int64BitsToDouble(bits);
        }
    }
}
