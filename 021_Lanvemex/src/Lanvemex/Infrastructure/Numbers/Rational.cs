using System;

namespace Lanvemex.Infrastructure.Numbers
{
    /// <summary>
    /// Exact fraction of two longs, the fast counterpart of BigRational for crossings of integer
    /// segments. Results are kept with a positive denominator and in lowest terms. The arithmetic
    /// is checked, so a result beyond the range of long throws OverflowException, which the
    /// segment code catches. The default value has both parts zero.
    /// </summary>
    public struct Rational
    {
        private long m_numerator;
        private long m_denominator;

        public static readonly Rational MinusOne = new Rational(-1);

        /// <summary>
        /// Whole numbers skip Normalize because n/1 is already in lowest terms.
        /// </summary>
        public Rational(int n)
        {
            m_numerator = n;
            m_denominator = 1;
        }

        public Rational(long m, long n)
        {
            m_numerator = m;
            m_denominator = n;
            Normalize();
        }

        public long Numerator
        {
            get { return m_numerator; }
        }

        public long Denominator
        {
            get { return m_denominator; }
        }

        /// <summary>
        /// The value of the fraction, for example 0.25 for 1/4.
        /// </summary>
        public double Num
        {
            get { return m_numerator / (double)m_denominator; }
        }

        /// <summary>
        /// Sets this value to m/n in lowest terms.
        /// </summary>
        public void Div(long m, long n)
        {
            this = new Rational(m, n);
        }

        /// <summary>
        /// Results pass through the normalizing constructor. For example, 1/2 + 1/3 gives (3 + 2)/6
        /// = 5/6.
        /// </summary>
        public static Rational operator +(Rational r1, Rational r2)
        {
            return new Rational(checked(r1.m_numerator * r2.m_denominator + r2.m_numerator * r1.m_denominator), checked(r1.m_denominator * r2.m_denominator));
        }

        public static Rational operator -(Rational r1, Rational r2)
        {
            return new Rational(checked(r1.m_numerator * r2.m_denominator - r2.m_numerator * r1.m_denominator), checked(r1.m_denominator * r2.m_denominator));
        }

        public static Rational operator -(Rational r1)
        {
            return new Rational(checked(-r1.m_numerator), r1.m_denominator);
        }

        public static Rational operator *(Rational r1, Rational r2)
        {
            return new Rational(checked(r1.m_numerator * r2.m_numerator), checked(r1.m_denominator * r2.m_denominator));
        }

        public static Rational operator /(Rational r1, Rational r2)
        {
            return new Rational(checked(r1.m_numerator * r2.m_denominator), checked(r1.m_denominator * r2.m_numerator));
        }

        public static bool operator ==(Rational r1, Rational r2)
        {
            return Cmp(r1, r2) == 0;
        }

        public static bool operator !=(Rational r1, Rational r2)
        {
            return Cmp(r1, r2) != 0;
        }

        public static bool operator <(Rational r1, Rational r2)
        {
            return Cmp(r1, r2) < 0;
        }

        public static bool operator >(Rational r1, Rational r2)
        {
            return Cmp(r1, r2) > 0;
        }

        public static implicit operator Rational(int n)
        {
            return new Rational(n);
        }

        /// <summary>
        /// Truncates toward zero, so 7/2 gives 3 and -7/2 gives -3.
        /// </summary>
        public static explicit operator int(Rational r)
        {
            return (int)(r.m_numerator / r.m_denominator);
        }

        public int CompareTo(Rational other)
        {
            return Cmp(this, other);
        }

        public Int32 ToInt32(IFormatProvider provider)
        {
            return (Int32)(m_numerator / (double)m_denominator);
        }

        public override string ToString()
        {
            double r = m_numerator / (double)m_denominator;
            return r.ToString();
        }

        /// <summary>
        /// Makes the denominator non-negative and divides out the gcd, so 6/-4 becomes -3/2.
        /// </summary>
        private void Normalize()
        {
            if (m_denominator < 0)
            {
                m_numerator = checked(-m_numerator);
                m_denominator = checked(-m_denominator);
            }
            long gcd = Gcd(m_numerator, m_denominator);
            if (gcd > 1)
            {
                m_numerator = m_numerator / gcd;
                m_denominator = m_denominator / gcd;
            }
        }

        /// <summary>
        /// Euclid's algorithm on absolute values. The result is non-negative, and Gcd(0, y) = |y|.
        /// </summary>
        private static long Gcd(long x, long y)
        {
            long a = Math.Abs(x);
            long b = Math.Abs(y);
            while (b != 0)
            {
                long rem = a % b;
                a = b;
                b = rem;
            }
            return a;
        }

        /// <summary>
        /// Orders by numerator sign first, then by the exact cross products, which needs the
        /// positive denominators that Normalize gives.
        /// </summary>
        private static int Cmp(Rational a, Rational b)
        {
            int ma = Math.Sign(a.m_numerator);
            int mb = Math.Sign(b.m_numerator);
            if (ma != mb)
                return ma < mb ? -1 : 1;
            if (ma == 0)
                return 0;
            long left = checked(a.m_numerator * b.m_denominator);
            long right = checked(b.m_numerator * a.m_denominator);
            if (left < right)
                return -1;
            if (left > right)
                return 1;
            return 0;
        }
    }
}
