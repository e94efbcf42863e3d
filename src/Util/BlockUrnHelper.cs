/*
 * Works out an assignment probability for two groups, A and B, within a block of size BlockSize,
 * and draws a random number to go with it. SiteRndResult and RndData are plain holders for one
 * site's sequence of such draws.
 */
namespace PushPlatform.Common.Util
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;

    public class BlockUrnHelper
    {
        public BlockUrnHelper()
        {

        }

        public BlockUrnHelper(int blockSize)
        {
            this.BlockSize = blockSize;
        }

        /// <summary>
        /// 区组大小
        /// </summary>
        public int BlockSize { get; set; }

        /// <summary>
        /// Four bytes from the cryptographic generator make an Int32 seed, which may be negative;
        /// Random accepts any such seed.
        /// </summary>
        private static int GetRandomSeed()
        {
            byte[] bytes = new byte[4];
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            rng.GetBytes(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// Each read seeds a new Random. Next(1, 1000) gives 1 to 999, so the value is between
        /// 0.001 and 0.999 in steps of 0.001.
        /// </summary>
        private double _RndNum
        {
            get
            {
                int i = GetRandomSeed();
                Random ran = new Random(i);
                int a = ran.Next(1, 1000);
                return Math.Round(a * 0.001, 3);
            }
        }

        /// <summary>
        /// 获取区组随机数
        /// </summary>
        /// <param name="randomSequence">受试者在单中心自然顺序，从1开始</param>
        /// <param name="blockACount">A区组已入选数量</param>
        /// <param name="blockBcount">B区组已入选数量</param>
        /// <param name="rndNum">区组的计算序</param>
        /// <returns></returns>
        public double GetRandomResult(int randomSequence, int blockACount, int blockBcount, out double rndNum)
        {
            // BlockSize / 2 is integer division, so a block of 5 counts as 2. Example with
            // BlockSize 4, A=1, B=0, sequence 2: numerator 2+0-1=1, denominator 4+0-1=3, result
            // 0.333. Because this is double division, a zero denominator gives Infinity or NaN and
            // no exception.
            double numerator = this.BlockSize / 2 + Math.Min(blockACount, blockBcount) - blockACount;
            double denominator = this.BlockSize + 2 * Math.Min(blockACount, blockBcount) - (randomSequence - 1);
            // The random number does not depend on the inputs; it is only returned alongside the
            // probability.
            rndNum = _RndNum;
            return Math.Round(numerator / denominator, 3);
        }
    }

    public class SiteRndResult
    {
        public string Site { get; set; }
        public List<RndData> RndData { get; set;}
    }

    public class RndData
    {
        /// <summary>
        /// 序列号
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// 随机数
        /// </summary>
        public double RndNum { set; get; }

        /// <summary>
        /// 结果概率
        /// </summary>
        public double Probability { get; set; }

        /// <summary>
        /// 区组
        /// </summary>
        public string Block { get; set;}
    }
}
