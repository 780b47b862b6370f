/*
 * Lists purchasable items: three coin packs, ad removal, fifteen jerseys, then five star-player
 * powers repeated at levels 1 to 3.
 */
namespace Store {
    /// <summary>
    /// Values run from 0: coins 0–2, REMOVEADS 3, jerseys 4–18, then each star level takes five
    /// (19–23, 24–28, 29–33).
    /// </summary>
    public enum PRODUCTID {
        COINS250,
        COINS600,
        COINS1200,

        REMOVEADS,

        JERSEYTYPE1,
        JERSEYTYPE2,
        JERSEYTYPE3,
        JERSEYTYPE4,
        JERSEYTYPE5,
        JERSEYTYPE6,
        JERSEYTYPE7,
        JERSEYTYPE8,
        JERSEYTYPE9,
        JERSEYTYPE10,
        JERSEYTYPE11,
        JERSEYTYPE12,
        JERSEYTYPE13,
        JERSEYTYPE14,
        JERSEYTYPE15,

        /// <summary>
        /// Keep the same power order in every level block, since each level's five entries line up
        /// one-to-one.
        /// </summary>
        STARPLAYERFLASH1,
        STARPLAYERICE1,
        STARPLAYERBALOON1,
        STARPLAYERRUBBER1,
        STARPLAYERSHIELD1,

        STARPLAYERFLASH2,
        STARPLAYERICE2,
        STARPLAYERBALOON2,
        STARPLAYERRUBBER2,
        STARPLAYERSHIELD2,

        STARPLAYERFLASH3,
        STARPLAYERICE3,
        STARPLAYERBALOON3,
        STARPLAYERRUBBER3,
        STARPLAYERSHIELD3,
    }
}
