internal partial class Module1
{
    // Codabar element classes: tolerance as a fraction of the module size, and the wide to
    // narrow ratio.
    private static double cty = 0.4;
    private static double ctz = 2.5;
}
