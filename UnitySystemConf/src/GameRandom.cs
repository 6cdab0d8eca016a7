/*
 * Deterministic pseudo-random generator with shared static state: the same seed followed by the
 * same calls gives the same numbers. GetSeed returns the seed that was set, not the advancing
 * state.
 */
using System;
using UnityEngine;

public class GameRandom
{
    private static uint m_unSeed;

    private static uint m_unOgriSeed;

    public static void SetSeed(uint unSeed)
    {
        GameRandom.m_unSeed = unSeed;
        GameRandom.m_unOgriSeed = unSeed;
    }

    public static uint GetSeed()
    {
        return GameRandom.m_unOgriSeed;
    }

    /// <summary>
    /// Runs three linear congruential steps with uint wraparound and keeps 11, 10 and 10 bits from
    /// them, giving a value from 0 to 2^31-1.
    /// </summary>
    private static uint Random()
    {
        uint seed = GameRandom.m_unSeed;
        seed *= 1103515245u;
        seed += 12345u;
        uint result = seed / 65536u % 2048u;
        seed *= 1103515245u;
        seed += 12345u;
        result <<= 10;
        result ^= seed / 65536u % 1024u;
        seed *= 1103515245u;
        seed += 12345u;
        result <<= 10;
        result ^= seed / 65536u % 1024u;
        GameRandom.m_unSeed = seed;
        return result;
    }

    public static uint Random(uint unRange)
    {
        if (unRange == 0u)
        {
            return 0u;
        }
        return GameRandom.Random() % unRange;
    }

    public static int Random(int nMinRange, int nMaxRange)
    {
        if (nMinRange >= nMaxRange)
        {
            return nMaxRange;
        }
        return (int)GameRandom.Random((uint)(nMaxRange - nMinRange)) + nMinRange;
    }
}
