/*
 * A plain holder for eleven float hero stats shown in the UI. Each stat is a public field with a
 * matching set and get pair, and the pair only assigns or returns that field. Nothing is computed,
 * clamped or checked.
 */
namespace Transplantation
{
    /// <summary>
    /// A direct field write and a setter call have the same effect, so the getters also return
    /// values that were written straight into the fields.
    /// </summary>
    public class HeroUiValueInfo
    {
        /// <summary>
        ///血量
        /// </summary>
        public float xueLiang;

        /// <summary>
        /// 攻击
        /// </summary>
        public float gongJi;

        /// <summary>
        /// 攻击提升
        /// </summary>
        public float gongJiTiSheng;

        /// <summary>
        /// 血量提升
        /// </summary>
        public float xueLiangTiSheng;

        /// <summary>
        /// 暴击率
        /// </summary>
        public float baoJiLv;

        /// <summary>
        /// 减免伤害
        /// </summary>
        public float jianMianShangHai;

        /// <summary>
        /// 攻速提升
        /// </summary>
        public float gongSuTiSheng;

        /// <summary>
        /// 怒气回复提升
        /// </summary>
        public float nuQiHuiFuTiSheng;

        /// <summary>
        /// 躲闪回复提升
        /// </summary>
        public float duoBiHuiFuTiSheng;

        /// <summary>
        /// 技能回复提升
        /// </summary>
        public float jiNengHuiFuTiSheng;

        /// <summary>
        /// 获得金币、钻石加成
        /// </summary>
        public float huoDeJinBiJiaCheng;

        /// <summary>
        /// Every setter stores the value exactly as given, with no range check. Zero, negative,
        /// very large and NaN values all pass through unchanged.
        /// </summary>
        public void setXueLiang(float valueP)
        {
            this.xueLiang = valueP;
        }

        /// <summary>
        /// Every getter returns the field as it stands. A field that was never set reads as 0, the
        /// C# default for float.
        /// </summary>
        public float getXueLiang()
        {
            return xueLiang;
        }

        public void setGongJi(float valueP)
        {
            this.gongJi = valueP;
        }

        public float getGongJi()
        {
            return gongJi;
        }

        public void setGongJiTiSheng(float valueP)
        {
            this.gongJiTiSheng = valueP;
        }

        public float getGongJiTiSheng()
        {
            return gongJiTiSheng;
        }

        public void setXueLiangTiSheng(float valueP)
        {
            this.xueLiangTiSheng = valueP;
        }

        public float getXueLiangTiSheng()
        {
            return xueLiangTiSheng;
        }

        public void setBaoJiLv(float valueP)
        {
            this.baoJiLv = valueP;
        }

        public float getBaoJiLv()
        {
            return baoJiLv;
        }

        public void setJianMianShangHai(float valueP)
        {
            this.jianMianShangHai = valueP;
        }

        public float getJianMianShangHai()
        {
            return jianMianShangHai;
        }

        public void setGongSuTiSheng(float valueP)
        {
            this.gongSuTiSheng = valueP;
        }

        public float getGongSuTiSheng()
        {
            return gongSuTiSheng;
        }

        public void setNuQiHuiFuTiSheng(float valueP)
        {
            this.nuQiHuiFuTiSheng = valueP;
        }

        public float getNuQiHuiFuTiSheng()
        {
            return nuQiHuiFuTiSheng;
        }

        public void setDuoBiHuiFuTiSheng(float valueP)
        {
            this.duoBiHuiFuTiSheng = valueP;
        }

        public float getDuoBiHuiFuTiSheng()
        {
            return duoBiHuiFuTiSheng;
        }

        public void setJiNengHuiFuTiSheng(float valueP)
        {
            this.jiNengHuiFuTiSheng = valueP;
        }

        public float getJiNengHuiFuTiSheng()
        {
            return jiNengHuiFuTiSheng;
        }

        public void setHuoDeJinBiJiaCheng(float valueP)
        {
            this.huoDeJinBiJiaCheng = valueP;
        }

        /// <summary>
        /// There is no setter or getter for any combined value; any sum or percentage math happens
        /// where these values are read.
        /// </summary>
        public float getHuoDeJinBiJiaCheng()
        {
            return huoDeJinBiJiaCheng;
        }
    }
}
