/// <summary>
/// Holds the display data for one gem shop entry of a given CrystalType. The constructor reads the
/// Google market PriceDataTable record whose key is the type value plus one. From it, the
/// constructor builds the name, explanation, price, gem amount and sort order, and after that these
/// values are only exposed through read-only properties. The special types Crystal_month and
/// Crystal_removead take their name and first description line from fixed string keys, and every
/// other type uses the crystal amount. An order of -1 means the record's order minus one is used
/// instead. PriceWithMarketCode is built on first read and cached. A language change after that
/// first read is not reflected.
/// </summary>
public class UIGemsData
{
    #region field
    private int m_gemValue;
    private string m_gemName;
    private string m_gemExplain;
    private PriceDataTableRecord m_gemDataRecord;

    private CrystalType m_crystalType;
    /// <summary>
    /// Placeholder that the constructor always replaces with the record price.
    /// </summary>
    private float m_price = 999.99f;
    private string m_priceWithMarketCode = string.Empty;
    private int m_order;

    #endregion

    #region method
    public UIGemsData(CrystalType type, int order = -1)
    {
        m_crystalType = type;

        Market market = Market.Google;

        // Table keys start at 1, so CrystalType value 0 maps to record 1.
        PriceDataTableRecord priceRecord = BlSingleton<PriceDataTable>.Instance.Get(market, (int)type + 1);

        m_gemDataRecord = priceRecord;

        m_price = priceRecord.price;


        m_gemValue = priceRecord.crystalAmountFinal;

        if (type == CrystalType.Crystal_month)
        {
            m_gemName = BlSingleton<StringDataTable>.Instance.Get("iapItem8");
        }
        else if (type == CrystalType.Crystal_removead )
        {
            m_gemName = BlSingleton<StringDataTable>.Instance.Get("iapItem9");
        }
        else
        {
            // For regular packs the name is the amount followed by the suffix string, for example
            // "500 " plus the itm012 text.
            m_gemName = string.Format("{0} {1}", m_gemValue, BlSingleton<StringDataTable>.Instance.Get("itm012"));
        }


        if (order != -1)
        {
            m_order = order;
        }
        else
        {
            // Table order is 1-based, while this is stored 0-based. A record order of 3 becomes 2.
            m_order = priceRecord.order - 1;
        }

        string bonusStr = string.Empty;

        // 설명.
        if (type == CrystalType.Crystal_month)
        {
            bonusStr = BlSingleton<StringDataTable>.Instance.Get("monthCardBonus") + "\n";
        }
        else if( type == CrystalType.Crystal_removead)
        {
            bonusStr = BlSingleton<StringDataTable>.Instance.Get("removeAdVip") + "\n";
        }
        else if (priceRecord.crystalBonusRate > 0.0f)
        {
            // A bonus line appears only for a positive bonus rate, so packs without a bonus show
            // just the item text.
            bonusStr = string.Format(BlSingleton<StringDataTable>.Instance.Get("itm014"), priceRecord.crystalBonusRate) + "\n";
        }

        // Uses the same type-plus-one numbering as the price table key.
        string iapTextName = "iapItem" +((int) m_crystalType + 1);
        m_gemExplain = string.Format("{0}{1}",
            bonusStr,
            BlSingleton<StringDataTable>.Instance.Get(iapTextName));

    }

    #endregion

    #region property
    public float Price
    {
        get
        {
            return m_price;
        }
    }

    public string PriceWithMarketCode
    {
        get
        {
            // just inital once
            if (m_priceWithMarketCode.Length == 0)
            {
                // The record is fetched again here instead of reusing m_gemDataRecord.
                Market market = Market.Google;

                PriceDataTableRecord priceRecord = BlSingleton<PriceDataTable>.Instance.Get(market, (int)m_crystalType+1);

                // Simplified Chinese shows the yuan sign with the price field. All other languages
                // show "$" with the usd field.
                if (BlSingleton<GameSaveDataManager>.Instance.gnb_setting.language.CompareTo("ChineseSimplified") == 0)
                {
                    m_priceWithMarketCode = "￥" + priceRecord.price.ToString();
                }
                else
                {
                    m_priceWithMarketCode = "$" + priceRecord.usd.ToString();
                }
            }

            return m_priceWithMarketCode;
        }
    }

    public int GettingGem
    {
        get
        {
            return m_gemValue;
            
        }
    }

    public string GemName
    {
        get
        {
            return m_gemName;
        }
    }

    public string GemExplain
    {
        get
        {
            return m_gemExplain;
        }
    }

    public PriceDataTableRecord GemDataRecord
    {
        get
        {
            return m_gemDataRecord;
        }
    }

    public CrystalType crystalType
    {
        get
        {
            return m_crystalType;
        }
    }

    public int order
    {
        get
        {
            return m_order;
        }
    }
    #endregion
}
