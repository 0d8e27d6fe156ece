/*
 * Holds string menu codes, one public constant per menu entry. Each code is ASM, then a
 * three-digit group number, then an optional two-digit item number. ASM_MUS_MG, ASM00101, is item
 * 01 of group 001, while ASM_MAP, ASM003, is a whole group with no items. Because these are const,
 * their values are copied at compile time into any assembly that uses them, so changing one means
 * rebuilding those assemblies. Every code here is distinct, and no six-character code is the start
 * of any eight-character one.
 */
namespace EvdaNia
{
    public static class ASMEC_Constant
    {
        #region Menu Codes ASM

        /// <summary>
        /// Group 001 runs items 01 to 10 under the ASM_MUS_ prefix, so the next free item in it is
        /// ASM00111.
        /// </summary>
        public const string ASM_MUS_MG = "ASM00101";
        public const string ASM_MUS_MU = "ASM00102";
        public const string ASM_MUS_MGU = "ASM00103";
        public const string ASM_MUS_MS = "ASM00104";
        public const string ASM_MUS_MGS = "ASM00105";
        public const string ASM_MUS_MGT = "ASM00106";
        public const string ASM_MUS_MUS = "ASM00107";
        public const string ASM_MUS_MC = "ASM00108";
        public const string ASM_MUS_MP = "ASM00109";
        public const string ASM_MUS_GAMS = "ASM00110";

        public const string ASM_ML_PL = "ASM00201";
        public const string ASM_ML_CL = "ASM00202";
        public const string ASM_ML_AL = "ASM00203";
        public const string ASM_ML_UAL = "ASM00204";
        public const string ASM_ML_SL = "ASM00205";
        public const string ASM_ML_UVS = "ASM00206";
        public const string ASM_ML_SRL = "ASM00207";
        public const string ASM_ML_SPS = "ASM00208";

        /// <summary>
        /// ASM003 stands alone as a six-character code with no items, unlike the groups either side
        /// of it.
        /// </summary>
        public const string ASM_MAP = "ASM003";
        public const string ASM_MCP_P = "ASM00401";
        public const string ASM_MCP_C = "ASM00402";

        public const string ASM_WCPD_WS = "ASM00501";
        public const string ASM_WCP_DOM = "ASM00502";
        public const string ASM_WCPD_WT = "ASM00503";

        public const string ASM_MPM_PC = "ASM00601";
        public const string ASM_MPM_PCL = "ASM00602";
        public const string ASM_MPM_PPE = "ASM00603";
        public const string ASM_MPM_PPEP = "ASM00604";
        public const string ASM_MPM_PAPC = "ASM00605";
        public const string ASM_MMC = "ASM007";

        public const string ASM_MLPMM_ML = "ASM00801";
        public const string ASM_MLPMM_MLU = "ASM00802";
        public const string ASM_MLPMM_MLS = "ASM00803";
        public const string ASM_MLPMM_MLSG = "ASM00804";
        public const string ASM_MLPMM_MLUG = "ASM00805";
        public const string ASM_MLPMM_LSU = "ASM00806";

        public const string ASM_MAWT_AWT = "ASM00901";
        public const string ASM_MAWT_USRWT = "ASM00902"; 
        public const string ASM_MAWT_TRWT= "ASM00903";
        
        public const string ASM_MDD = "ASM010";
        public const string ASM_PER = "ASM011";

        /// <summary>
        /// Group 012 items 01 to 14 share the ASM_TAC_ prefix. The entries nested under ASM_TAC_DC
        /// and ASM_TAC_LPDC do not extend these codes; they take their own groups, 020 and 021,
        /// further down.
        /// </summary>
        public const string ASM_TAC_DC = "ASM01201";
        public const string ASM_TAC_LPDC = "ASM01202";
        public const string ASM_TAC_SC = "ASM01203";
        
        
        public const string ASM_TAC_SCC = "ASM01204";
        public const string ASM_TAC_ASM = "ASM01205";
        public const string ASM_TAC_AWAR = "ASM01206";
        public const string ASM_TAC_HTRS = "ASM01207";
        public const string ASM_TAC_SM = "ASM01208";
        public const string ASM_TAC_SR = "ASM01209";
        public const string ASM_TAC_SPR = "ASM01210";
        public const string ASM_TAC_ANC = "ASM01211";
        public const string ASM_TAC_AWAM = "ASM01212";
        public const string ASM_TAC_URAOW = "ASM01213";
        public const string ASM_TAC_CCC  = "ASM01214";
        
        
        /// <summary>
        /// Groups 013 to 016 are single six-character codes with no items.
        /// </summary>
        public const string ASM_TUAR = "ASM013";
        public const string ASM_TAOC = "ASM014";
        public const string ASM_TRTSM = "ASM015";
        public const string ASM_TWU = "ASM016";

        /// <summary>
        /// Group 017 has items 01 to 05 under the ASM_TI_ prefix, so the next free item would be
        /// ASM01706.
        /// </summary>
        public const string ASM_TI_ISC = "ASM01701";
        public const string ASM_TI_USC = "ASM01702";
        public const string ASM_TI_IWS = "ASM01703";
        public const string ASM_TI_CDG="ASM01704";
        public const string ASM_TI_IU="ASM01705";

        public const string ASM_TPUDR= "ASM018";
        public const string ASM_TPR = "ASM019";

        /// <summary>
        /// These items carry the ASM_TAC_DC_ prefix, yet their codes start ASM020 rather than
        /// ASM01201. Their parent therefore shows only in the constant's name, not in the code.
        /// </summary>
        public const string ASM_TAC_DC_AC = "ASM02001";
        public const string ASM_TAC_DC_DC = "ASM02002";
        public const string ASM_TAC_DC_SRCL = "ASM02003";
        public const string ASM_TAC_DC_LMS = "ASM02004";
        public const string ASM_TAC_DC_VS = "ASM02005";
        public const string ASM_TAC_DC_SRT = "ASM02006";
        public const string ASM_TAC_DC_AU = "ASM02007";
        public const string ASM_TAC_DC_PD = "ASM02008";
        public const string ASM_TAC_DC_SC = "ASM02009";
        public const string ASM_TAC_DC_AMB = "ASM02010";
        public const string ASM_TAC_DC_DFIR = "ASM02011";
        public const string ASM_TAC_DC_SGC = "ASM02012";
        public const string ASM_TAC_DC_SMS = "ASM02013";
        public const string ASM_TAC_DC_UDAA = "ASM02014";
        public const string ASM_TAC_DC_PCD = "ASM02015";
        public const string ASM_TAC_DC_VBA = "ASM02016";
        public const string ASM_TAC_DC_ASLS = "ASM02017";
        public const string ASM_TAC_DC_WAC = "ASM02018";
        public const string ASM_TAC_DC_NS = "ASM02019";
        public const string ASM_TAC_DC_GC= "ASM02020";
        public const string ASM_TAC_DC_GSS = "ASM02021";

        /// <summary>
        /// Group 021 holds the ASM_TAC_LPDC_ entries, items 01 to 04, in the same way group 020
        /// holds those of ASM_TAC_DC.
        /// </summary>
        public const string ASM_TAC_LPDC_LPVSD = "ASM02101";
        public const string ASM_TAC_LPDC_LPPP = "ASM02102";
        public const string ASM_TAC_LPDC_LPC = "ASM02103";
        public const string ASM_TAC_LPDC_LPCP = "ASM02104";

        public const string ASM_MS_LSN = "ASM02201";
        public const string ASM_MS_LSII = "ASM02202";

        public const string ASM_H_AR = "ASM02301";
        public const string ASM_H_A = "ASM02302";

        /// <summary>
        /// Groups 024 to 029 all carry the ASM_MUS_MU_ prefix. Groups 025, 026, 028 and 029 are
        /// bare six-character codes, while 024 and 027 are split into items.
        /// </summary>
        public const string ASM_MUS_MU_EP_AUP = "ASM02401";
        public const string ASM_MUS_MU_EP_AGAP = "ASM02402";

        public const string ASM_MUS_MU_UGM = "ASM025";
        public const string ASM_MUS_MU_ULPM = "ASM026";

        public const string ASM_MUS_MU_EUS_SS = "ASM02701";
        public const string ASM_MUS_MU_EUS_ACS = "ASM02702";
        public const string ASM_MUS_MU_EUS_EBAS = "ASM02703";

        public const string ASM_MUS_MU_CUP = "ASM028";
        public const string ASM_MUS_MU_PUP = "ASM029";

        /// <summary>
        /// Groups 030 to 036 carry the ASM_MUS_MS_ prefix, and only 031 among them is split into
        /// items.
        /// </summary>
        public const string ASM_MUS_MS_MSP = "ASM030";

        public const string ASM_MUS_MS_SDPC_SDOTS = "ASM03101";
        public const string ASM_MUS_MS_SDPC_TSDO = "ASM03102";
        public const string ASM_MUS_MS_SDPC_PPPCA = "ASM03103";

        public const string ASM_MUS_MS_CPM = "ASM032";
        public const string ASM_MUS_MS_ADSSL = "ASM033";
        public const string ASM_MUS_MS_GM = "ASM034";
        public const string ASM_MUS_MS_VP = "ASM035";
        public const string ASM_MUS_MS_SPCH = "ASM036";

        public const string ASM_SLP = "ASM037";
        public const string ASM_SAG = "ASM038";

        /// <summary>
        /// Group 039, the highest one used, has items 01 and 02; groups 037 and 038 before it are
        /// bare codes.
        /// </summary>
        public const string ASM_RLP = "ASM03901";
        public const string ASM_RAR = "ASM03902";

        #endregion
    }
}
