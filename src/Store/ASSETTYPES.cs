/*
 * Names owned asset kinds, mirroring PRODUCTID with a leading plain COINS entry.
 */
namespace Store {
    /// <summary>
    /// Because COINS comes first, each shared name sits one higher than in PRODUCTID (COINS250 is 1
    /// here, 0 there), so conversions between the two must go by name.
    /// </summary>
    public enum ASSETTYPES {
        COINS,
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
