/*
 * A three-valued answer: No (0), Yes (1) or Unknown (2).
 */
namespace SELLERIX {
    internal enum ThreeState {
        No,
        Yes,
        Unknown
    }
}
