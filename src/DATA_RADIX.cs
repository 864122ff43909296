namespace WavePic2MifCoe
{
    /// <summary>
    /// .coe 文件的数据进制，每个成员的数值就是它代表的进制
    /// </summary>
    enum DATA_RADIX
    {
        BIN = 2,
        UNS = 10,
        HEX = 16
    }
}
