/*
 * Holds fixed integer prices, split into prelevel and in-level fish entries. Being static
 * readonly, each is set once when the class is first used and cannot be reassigned.
 */
using GameSparks.Api.Messages;

public static class Costs {
    public static readonly int prelevelSwordfishCost      = 60;
    public static readonly int prelevelPufferCost         = 60;
    public static readonly int prelevelOctopusCost        = 70;
    public static readonly int narwhalCost                = 50;
    public static readonly int swordfishSidewaysCost      = 75;
    public static readonly int swordfishUpwardsCost       = 100;
    public static readonly int octopusCost                = 150;
    public static readonly int rainbowFishCost            = 125;
}
