/*
 * Fills len bytes of the given array, starting at index start.
 */
using System;

using CYSALIO.LPF.sch;

namespace CYSALIO.LPF.sch
{
    public interface Random
    {
        void fill(byte[] foo, int start, int len);
    }
}
