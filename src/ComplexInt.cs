/*
 * Holds complex numbers with int parts. Add, Sub and Mul change this object in place. AddNew,
 * SubNew and MulNew leave both operands unchanged and return a new object. AbsSquare gives the
 * squared magnitude. None of the arithmetic checks for int overflow.
 */
namespace MandelbrotViwer
{
    class ComplexInt
    {
        int m_nReal;
        int m_nImaginary;

        public int Real
        {
            get
            {
                return m_nReal;
            }
        }

        public int Imaginary
        {
            get
            {
                return m_nImaginary;
            }
        }

        public ComplexInt()
        {
            m_nReal = 0;
            m_nImaginary = 0;
        }

        public ComplexInt(int nReal)
        {
            m_nReal = nReal;
            m_nImaginary = 0;
        }

        public ComplexInt(int nReal, int nImaginary)
        {
            m_nReal = nReal;
            m_nImaginary = nImaginary;
        }
        public void Add(ComplexInt complexInt)
        {
            m_nReal += complexInt.m_nReal;
            m_nImaginary += complexInt.m_nImaginary;
        }
        public ComplexInt AddNew(ComplexInt complexInt)
        {
            return new ComplexInt(m_nReal + complexInt.m_nReal, m_nImaginary + complexInt.m_nImaginary);
        }

        public void Sub(ComplexInt complexInt)
        {
            m_nReal -= complexInt.m_nReal;
            m_nImaginary -= complexInt.m_nImaginary;
        }
        public ComplexInt SubNew(ComplexInt complexInt)
        {
            return new ComplexInt(m_nReal - complexInt.m_nReal, m_nImaginary - complexInt.m_nImaginary);
        }

        public void Mul(ComplexInt complexInt)
        {
            // The results go into temporaries because im still needs the old real part. This also
            // lets z.Mul(z) square correctly. For example, (1+2i)(3+4i) gives re=3-8=-5 and
            // im=4+6=10.
            int re = m_nReal * complexInt.m_nReal - m_nImaginary * complexInt.m_nImaginary;
            int im = m_nReal * complexInt.m_nImaginary + m_nImaginary * complexInt.m_nReal;
            m_nReal = re;
            m_nImaginary = im;
        }

        public ComplexInt MulNew(ComplexInt complexInt)
        {
            int re = m_nReal * complexInt.m_nReal - m_nImaginary * complexInt.m_nImaginary;
            int im = m_nReal * complexInt.m_nImaginary + m_nImaginary * complexInt.m_nReal;
            return new ComplexInt(re, im);
        }

        /// <summary>
        /// This returns the magnitude squared, so no square root is needed. For example, 3+4i gives
        /// 9+16=25.
        /// </summary>
        public int AbsSquare()
        {
            return m_nReal * m_nReal + m_nImaginary * m_nImaginary;
        }
    }
}
