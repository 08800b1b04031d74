namespace MandelbrotViwer
{
    /// <summary>
    /// A mutable value holder. Add, Sub, Mul and the PowerOf methods overwrite this instance. The
    /// ...New variants leave it unchanged and return a fresh instance. A null argument to any
    /// binary method throws NullReferenceException.
    /// </summary>
    class ComplexDouble
    {

        private double m_dReal;
        private double m_dImaginary;

        public double Real
        {
            get { return m_dReal; }
        }

        public double Imaginary
        {
            get { return m_dImaginary; }
        }

        /// <summary>
        /// Initialize a new instance of ComplexDouble Class with Default Values
        /// </summary>
        public ComplexDouble()
        {
            m_dReal = 0.0;
            m_dImaginary = 0.0;
        }

        /// <summary>
        /// Initialize a new instance of ComplexDouble Class with value of real part
        /// </summary>
        /// <param name="dReal">The value of the real part</param>
        public ComplexDouble(double dReal)
        {
            m_dReal = dReal;
            m_dImaginary = 0;
        }

        /// <summary>
        /// Initialize a new instance of ComplexDouble Class with value of real and imaginary part
        /// </summary>
        /// <param name="dReal">The value of the real part</param>
        /// <param name="dImaginary">The value of the imaginary part</param>
        public ComplexDouble(double dReal, double dImaginary)
        {
            m_dReal = dReal;
            m_dImaginary = dImaginary;
        }

        /// <summary>
        /// Add a complex number to this
        /// </summary>
        /// <param name="complexDouble">complex number to add</param>
        public void Add(ComplexDouble complexDouble)
        {
            // Passing this instance as the argument doubles it, because each field reads its own
            // value before the add.
            m_dReal += complexDouble.m_dReal;
            m_dImaginary += complexDouble.m_dImaginary;
        }

        /// <summary>
        /// Add two Complex Number and return to new one
        /// </summary>
        /// <param name="complexDouble">Complex Number to add</param>
        /// <returns>A new ComplexDouble Class Instance</returns>
        public ComplexDouble AddNew(ComplexDouble complexDouble)
        {
            return new ComplexDouble(m_dReal + complexDouble.m_dReal, m_dImaginary + complexDouble.m_dImaginary);
        }

        /// <summary>
        /// Sub a complex number from this
        /// </summary>
        /// <param name="complexDouble">complex number to sub</param>
        public void Sub(ComplexDouble complexDouble)
        {
            // Passing this instance as the argument always yields zero in both parts.
            m_dReal -= complexDouble.m_dReal;
            m_dImaginary -= complexDouble.m_dImaginary;
        }

        /// <summary>
        /// Sub two Complex Number and return to new one
        /// </summary>
        /// <param name="complexDouble">Complex Number to sub</param>
        /// <returns>A new ComplexDouble Class Instance</returns>
        public ComplexDouble SubNew(ComplexDouble complexDouble)
        {
            return new ComplexDouble(m_dReal - complexDouble.m_dReal, m_dImaginary - complexDouble.m_dImaginary);
        }

        /// <summary>
        /// Mul a complex number to this
        /// </summary>
        /// <param name="complexDouble">complex number to multiply</param>
        public void Mul(ComplexDouble complexDouble)
        {
            // Both parts are computed into temporaries before either field is written, because
            // each formula reads the old real and imaginary values. Writing m_dReal first would
            // corrupt the imaginary result. This also keeps x.Mul(x) correct, since every read of
            // the argument happens before the writes.
            double dImaginary = m_dReal * complexDouble.m_dImaginary + m_dImaginary * complexDouble.m_dReal;
            double dReal = m_dReal * complexDouble.m_dReal - m_dImaginary * complexDouble.m_dImaginary;
            m_dReal = dReal;
            m_dImaginary = dImaginary;
        }

        /// <summary>
        /// Mul two Complex Number and return to new one
        /// </summary>
        /// <param name="complexDouble">Complex Number to mul</param>
        /// <returns>A new ComplexDouble Class Instance</returns>
        public ComplexDouble MulNew(ComplexDouble complexDouble)
        {
            // Same formulas as Mul, but the result goes into a new instance, so the operand order
            // of the assignments does not matter here. Example: (1+2i)(3+4i) is -5+10i.
            double dReal = m_dReal * complexDouble.m_dReal - m_dImaginary * complexDouble.m_dImaginary;
            double dImaginary = m_dReal * complexDouble.m_dImaginary + m_dImaginary * complexDouble.m_dReal;
            return new ComplexDouble(dReal, dImaginary);
        }

        /// <summary>
        /// Calculate 'this' power of 2
        /// </summary>
        public void PowerOf2()
        {
            // The imaginary part is 2ab, written as two products. Both temporaries are taken from
            // the old values before assignment, as in Mul. Example: (1+2i) squared gives -3+4i.
            double dImaginary = m_dReal * m_dImaginary + m_dImaginary * m_dReal;
            double dReal = m_dReal * m_dReal - m_dImaginary * m_dImaginary;
            m_dReal = dReal;
            m_dImaginary = dImaginary;
        }

        /// <summary>
        /// Calculate 'this' power of 2
        /// </summary>
        public ComplexDouble PowerOf2New()
        {
            double dReal = m_dReal * m_dReal - m_dImaginary * m_dImaginary;
            double dImaginary = m_dReal * m_dImaginary + m_dImaginary * m_dReal;
            return new ComplexDouble(dReal, dImaginary);
        }

        /// <summary>
        /// Calculate 'this' power of 3
        /// </summary>
        public void PowerOf3()
        {
            // The cube is computed as z squared times z. The square's parts are held in Real2 and
            // Imaginary2, and the original fields are kept until both results exist. Example:
            // (1+i) squared is 0+2i, and times (1+i) gives -2+2i.
            double Real2 = m_dReal * m_dReal - m_dImaginary * m_dImaginary;
            double Imaginary2 = m_dReal * m_dImaginary + m_dImaginary * m_dReal;
            double dReal = Real2 * m_dReal - Imaginary2 * m_dImaginary;
            double dImaginary = Real2 * m_dImaginary + Imaginary2 * m_dReal;
            m_dReal = dReal;
            m_dImaginary = dImaginary;
        }

        /// <summary>
        /// Calculate 'this' power of 3
        /// </summary>
        public ComplexDouble PowerOf3New()
        {
            double Real2 = m_dReal * m_dReal - m_dImaginary * m_dImaginary;
            double Imaginary2 = m_dReal * m_dImaginary + m_dImaginary * m_dReal;
            double dReal = Real2 * m_dReal - Imaginary2 * m_dImaginary;
            double dImaginary = Real2 * m_dImaginary + Imaginary2 * m_dReal;
            return new ComplexDouble(dReal, dImaginary);
        }

        /// <summary>
        /// Calculate 'this' power of 4
        /// </summary>
        public void PowerOf4()
        {
            // The fourth power repeats the multiply by z three times, not by squaring the square,
            // so the rounding differs slightly from PowerOf2 applied twice. Example: (1+i) to the
            // fourth is -4+0i.
            double Real2 = m_dReal * m_dReal - m_dImaginary * m_dImaginary;
            double Imaginary2 = m_dReal * m_dImaginary + m_dImaginary * m_dReal;
            double Real3 = Real2 * m_dReal - Imaginary2 * m_dImaginary;
            double Imaginary3 = Real2 * m_dImaginary + Imaginary2 * m_dReal;
            double dReal = Real3 * m_dReal - Imaginary3 * m_dImaginary;
            double dImaginary = Real3 * m_dImaginary + Imaginary3 * m_dReal;
            m_dReal = dReal;
            m_dImaginary = dImaginary;
        }

        /// <summary>
        /// Calculate 'this' power of 4
        /// </summary>
        public ComplexDouble PowerOf4New()
        {
            double Real2 = m_dReal * m_dReal - m_dImaginary * m_dImaginary;
            double Imaginary2 = m_dReal * m_dImaginary + m_dImaginary * m_dReal;
            double Real3 = Real2 * m_dReal - Imaginary2 * m_dImaginary;
            double Imaginary3 = Real2 * m_dImaginary + Imaginary2 * m_dReal;
            double dReal = Real3 * m_dReal - Imaginary3 * m_dImaginary;
            double dImaginary = Real3 * m_dImaginary + Imaginary3 * m_dReal;
            return new ComplexDouble(dReal, dImaginary);
        }

        /// <summary>
        /// Calculate 'this' square of abs
        /// </summary>
        public double AbsSquare()
        {
            // No square root is taken. Callers compare this value against a squared radius, which
            // avoids a sqrt per iteration. Example: 3+4i gives 25.
            return m_dReal * m_dReal + m_dImaginary * m_dImaginary;
        }

    }
}
