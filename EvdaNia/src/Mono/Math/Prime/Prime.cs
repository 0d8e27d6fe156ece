/*
 * Defines ranked confidence levels and the shape of a BigInteger primality test that takes one.
 * The values rank ExtraLow 0 up to Provable 5, whatever order they are listed in. The alias makes
 * BigInteger here mean System.Numerics.BigInteger.
 */
namespace Mono.Math.Prime
{
    using Mono.Math;
    using System;
    using BigInteger = System.Numerics.BigInteger;

    internal enum ConfidenceFactor
    {
        ExtraHigh = 4,
        ExtraLow = 0,
        High = 3,
        Low = 1,
        Medium = 2,
        Provable = 5
    }

    [CLSCompliant(false)]
    internal delegate bool PrimalityTest(BigInteger bi, ConfidenceFactor confidence);
}
