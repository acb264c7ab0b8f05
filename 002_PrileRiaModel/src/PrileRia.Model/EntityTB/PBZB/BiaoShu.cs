using System;
using System.Collections.Generic;

namespace PrileRia.Model.EntityTB.PBZB
{
    /// <summary>
    /// 招标文件（PBZB.xml）中提取的标书信息
    /// </summary>
    [Serializable]
    public class BiaoShu
    {
        #region 基本信息
        public string Str招标代理;
        public string Str建设单位;
        public string Str版本号;
        public string Str招标方式;                  //G 公开招标，Q 邀请招标
        public string Str计划工期;
        public string Str质量要求;
        public string Str本标段最高限价;
        public string Str招标文件发售时间;
        public string Str开标时间;
        public string Str答疑时间;
        public string Str采用的合同范本格式;          //1 示范文本，2 自拟文本
        public string Str招标文件费用;
        public string Str投标人解密的截止时间;
        public string Str投标有效期;
        public string Str是否本市各级政府投资工程建设项目;  //1 是
        public string Str是否市和区财政全额投资项目;      //1 是
        public string Str是否采用远程评标;              //1 是
        public string Str需要人员到场类型;
        public string Str计税方法;
        #endregion

        #region 招标文件的编制人
        public string Str招标文件的编制人姓名;
        public string Str招标文件的编制人职称;
        public string Str招标文件的编制人注册资格;
        public string Str招标文件的编制人的上岗证号;
        #endregion

        #region 保证金
        public string Str保证金是否委托中心收取;        //1 是
        public string Str需要缴纳的保证金;
        public string Str保证金允许缴纳的方式;
        #endregion

        #region 联合体
        public string Str是否允许联合体投标;          //"接受"/"不接受"
        public string Str联合体上传的盖章图片的名称;
        #endregion

        #region 评标办法
        public string Str评标办法;                  //PBBF
        public int PBFF;                          //评标办法（数字）
        public string Str资格审查方式;                //0 资格预审，1 资格后审
        /// <summary>
        /// 施工组织设计的评审因素
        /// </summary>
        public List<string> List评审因素列表 = new List<string>();
        public bool Is施工组织设计是否要求编制 = true;
        public bool Is是否需要提供行贿犯罪档案查询证明 = false;
        public bool Is是否采用技术标横向打分 = false;
        public bool Is是否2013清单 = false;
        public bool Str是否评定分离 = false;
        #endregion

        #region 所需资料库材料（二进制位串的十进制值）
        public string Str项目管理机构组成所需投标人企业资料库材料;
        public string Str项目负责人资格所需中心库材料;
        public string Str项目负责人资格所需投标人企业资料库材料;
        public string Str资格后审评审资质条件所需中心库材料;
        public string Str资格后审评审类似工程所需中心库材料;
        public string Str资格后审评审财务要求所需投标人企业资料库材料;
        public string Str业绩要求评审业绩所需中心库材料;
        #endregion

        #region 零提供
        public bool Str是否零提供 = false;
        /// <summary>
        /// 全国库获取失败时置为 false
        /// </summary>
        public bool Str零提供获取状态 = true;
        #endregion

        #region 工程创建
        public string Str承诺书;                    //承诺书.pdf
        public string Str单位名称;                  //证书的单位名称
        public string Str加密锁的ID;
        public string Str工程创建时间;
        #endregion
    }
}
