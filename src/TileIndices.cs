namespace IxteRen
{
    /// <summary>
    /// Tile numbers in the tiles texture, used by the map layers and by the units layer for
    /// placement. The 48 water flow frames drawn for AnimBlank follow RiverBlocker.
    /// </summary>
    public enum TileIndices
    {
        RiverWater = 0,
        RiverWater2 = 1,
        // PlayerCharacter treats foreground tile 2 as the level finish.
        Finish = 2,
        RiverWater2Alt = 3,
        FinishAnim0 = 4,
        FinishAnim1 = 5,
        FinishAnim2 = 6,
        AnimBlank = 7,
        StaticTurret = 8,
        WoodenLog = 9,
        GunBoat = 10,
        StaticGunBoat = 11,
        RiverBlocker = 12
    };
}
