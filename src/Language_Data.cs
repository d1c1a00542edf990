using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0660 //Operator '!=' 또는 Operator '==' 를 정의 하지만, Equals(object o)를 재지정하지 않아서 경고 생성
#pragma warning disable 0661 //Operator '!=' 또는 Operator '==' 를 정의 하지만, 개체는 GetHashCode()를 재지정하지 않아서 경고 생성
/// <summary>
/// 	다국어 지원 관련 데이터 관리 클래스
/// </summary>
public static class Language_Data
{
    /// <summary>
    /// The field order follows the file's column order after the key, Korean through traditional
    /// Chinese.
    /// </summary>
    public struct LANG_GUI                      //Language_GUI 을 참조하여 데이터 관리
    {
        public string strKor;
        public string strEng;
        public string strSpa;
        public string strPor;
        public string strGerm;
        public string strChn_Simple;
        public string strChn_Tradi;
    }
    public struct LANG_NAME                     //Language_Name 을 참조하여 데이터 관리
    {
        public string strKor;
        public string strEng;
        public string strSpa;
        public string strPor;
        public string strGerm;
        public string strChn_Simple;
        public string strChn_Tradi;
    }
    /// <summary>
    /// Each language has a title and a script cell, in the same order as the file.
    /// </summary>
    public struct LANG_SCRIPT                   //Language_Scripts 을 참조하여 데이터 관리
    {
        public string strTitleKor;
        public string strScriptsKor;
        public string strTitleEng;
        public string strScriptsEng;
        public string strTitleSpa;
        public string strScriptsSpa;
        public string strTitlePor;
        public string strScriptsPor;
        public string strTitleGerm;
        public string strScriptsGerm;
        public string strTitleChn_Simple;
        public string strScriptsChn_Simple;
        public string strTitleChn_Tradi;
        public string strScriptsChn_Tradi;
    }

    /// <summary>
    /// The key is the first column of Language_GUI, written as an ID.
    /// </summary>
    public static Dictionary<string, LANG_GUI>  m_dicLanguage_GUI;  //GUI에 해당되는 문구를 딕션거리 형태로 관리 합니다.
    /// <summary>
    /// For every list here, the index is the order of that key's rows in its file.
    /// </summary>
    public static List<LANG_NAME>               m_lstLanguageSword; //검을 리스트형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageJewel_Attack;      //보석중 공격력 보석을 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageJewel_CriticalDmg; //보석중 치명타 피해 보석을 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageJewel_CriticalRate;//보석중 치명타 확률 보석을 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageMonster;   //몬스터를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageBoss;      //보스를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageHelmet;    //투구를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageArmor;     //갑옷를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageGloves;    //장갑을 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageBoots;     //장화를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageNecklace;  //목걸이를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageEarring;   //귀걸이를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageRing;      //반지를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageIncreaseAttack; //공격력 증가를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageIncreaseCriticalDmg;   //치명타 피해 증가를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageIncreaseCriticalRate;  //치명타 확률 증가를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageIncreaseStamina;   //체력회복 증가를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageIncreaseRange;     //자력 증가를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageIncreaseExtraAttack;   //출혈 확률 증가를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageIncreaseExtraCriticalDmg;  //기절 확률 증가를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageIncreaseExtraCriticalRate; //행동하락 확률 증가를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageIncreaseExtraStamina;  //체력회복에 대한 이로운 증가 효과를 리스트 형태로 관리 합니다.
    public static List<LANG_NAME>               m_lstLanguageIncreaseExtraRange;    //자력에 대한 이로운 증가 효과를 리스트 형태로 관리 합니다.

    public static List<LANG_SCRIPT>             m_lstLanguageSwordAtuoUpgrade;  //에픽검 AUTO 설명 문구를 리스트 형태로 관리 합니다.
    public static List<LANG_SCRIPT>             m_lstLanguageSwordUpgradeRate;  //에픽검 강화 확률을 리스트 형태로 관리 합니다.
    public static List<LANG_SCRIPT>             m_lstLanguageSwordAtuoHunt;     //에픽검 자동 사냥중 문구를 리스트 형태로 관리 합니다.

    public static List<LANG_SCRIPT>             m_lstLanguageJewelNumber;       //(1) ~ (12) 넘버 문구를 리스트 형태로 관리 합니다.
    public static List<LANG_SCRIPT>             m_lstLanguageJewelRecharge;     //보석 재충전 문구를 리스트 형태로 관리 합니다.
    public static List<LANG_SCRIPT>             m_lstLanguageJewelCapacity;     //6번, 9번, 12번 보석 슬롯 개방 문구를 리스트 형태로 관리 합니다.
    public static List<LANG_SCRIPT>             m_lstLanguageJewelDrop;         //6번, 9번, 12번 보석 슬롯 획득 문구를 리스트 형태로 관리 합니다.
    public static List<LANG_SCRIPT>             m_lstLanguageJewelCombine;      //보석 결합 안내 문구를 리스트 형태로 관리 합니다.
    public static List<LANG_SCRIPT>             m_lstLanguageJewelGrowth;       //보석 성장 안내 문구를 리스트 형태로 관리 합니다.
    public static List<LANG_SCRIPT>             m_lstLanguageJewelAbrasive;     //연마제 관련 문구를 리스트 형태로 관리 합니다.

    public static List<LANG_SCRIPT>             m_lstLanguageMission;           //미션 관련 문구를 리스트 형태로 관리 합니다.

    public static SystemLanguage                m_nSystemLanguage;              //현재 설정된 언어


    /// <summary> 초기화  </summary>
    public static void Initialize()
    {
        // The language is read once here, and a later change in device language is not picked up
        // until Initialize runs again.
        m_nSystemLanguage = Application.systemLanguage;
        m_dicLanguage_GUI               = new Dictionary<string, LANG_GUI>();
        m_lstLanguageSword              = new List<LANG_NAME>();
        m_lstLanguageJewel_Attack       = new List<LANG_NAME>();    //보석 - 공격력
        m_lstLanguageJewel_CriticalDmg  = new List<LANG_NAME>();    //보석 - 치명타피해
        m_lstLanguageJewel_CriticalRate = new List<LANG_NAME>();    //보석 - 치명타확률
        m_lstLanguageMonster            = new List<LANG_NAME>();    //몬스터
        m_lstLanguageBoss               = new List<LANG_NAME>();    //보스
        m_lstLanguageHelmet             = new List<LANG_NAME>();    //투구
        m_lstLanguageArmor              = new List<LANG_NAME>();    //갑옷
        m_lstLanguageGloves             = new List<LANG_NAME>();    //장갑
        m_lstLanguageBoots              = new List<LANG_NAME>();    //장화
        m_lstLanguageNecklace           = new List<LANG_NAME>();    //목걸이
        m_lstLanguageEarring            = new List<LANG_NAME>();    //귀걸이
        m_lstLanguageRing               = new List<LANG_NAME>();    //반지
        m_lstLanguageIncreaseAttack     = new List<LANG_NAME>();    //공격력 증가
        m_lstLanguageIncreaseCriticalDmg = new List<LANG_NAME>();   //치명타 피해 증가
        m_lstLanguageIncreaseCriticalRate = new List<LANG_NAME>();  //치명타 확률 증가
        m_lstLanguageIncreaseStamina    = new List<LANG_NAME>();    //체력회복 증가
        m_lstLanguageIncreaseRange      = new List<LANG_NAME>();    //사정거리 증가
        m_lstLanguageIncreaseExtraAttack = new List<LANG_NAME>();   //출혈 확률 증가
        m_lstLanguageIncreaseExtraCriticalDmg = new List<LANG_NAME>(); //기절 확률 증가
        m_lstLanguageIncreaseExtraCriticalRate = new List<LANG_NAME>(); //행동하락 확률 증가
        m_lstLanguageIncreaseExtraStamina = new List<LANG_NAME>();  //체력회복에 대한 이로운 증가 효과
        m_lstLanguageIncreaseExtraRange = new List<LANG_NAME>();    //사정거리에 대한 이로운 증가 효과


        m_lstLanguageSwordAtuoUpgrade    = new List<LANG_SCRIPT>(); //에픽검 스크립트
        m_lstLanguageSwordUpgradeRate   = new List<LANG_SCRIPT>();  //에픽검 강화 확률
        m_lstLanguageSwordAtuoHunt      = new List<LANG_SCRIPT>();  //에픽검 AUTO 설명
        m_lstLanguageJewelNumber        = new List<LANG_SCRIPT>();  //(1) ~ (12) 넘버
        m_lstLanguageJewelRecharge      = new List<LANG_SCRIPT>();  //보석 재충전 스크립트 
        m_lstLanguageJewelCapacity      = new List<LANG_SCRIPT>();  //6, 9, 12번 보석 개방 스크립트 
        m_lstLanguageJewelDrop          = new List<LANG_SCRIPT>();  //6, 9, 12번 보석 획득 스크립트
        m_lstLanguageJewelCombine       = new List<LANG_SCRIPT>();  //보석 결합 안내 스크립트
        m_lstLanguageJewelGrowth        = new List<LANG_SCRIPT>();  //보석 성장 안내 스크립트
        m_lstLanguageJewelAbrasive      = new List<LANG_SCRIPT>();  //연마제 관련 스크립트

        m_lstLanguageMission            = new List<LANG_SCRIPT>();  //미션 스크립트

        // This must run after every list above is created. Reflection finds the field either way,
        // but Add on a null list throws. Calling this again without Initialize appends the rows a
        // second time, while GUI entries are just overwritten.
        Load_Language_Files();
    }

    // Resources/Language/*.csv: 한 줄 = 키|한국어|영어|스페인어|포르투갈어|독일어|중국어 간체|중국어 번체 (Scripts 는 언어마다 제목|설명 두 칸), '|' 로 나눔 (문구에 ',' 가 있음), "\n" = 줄바꿈, 없는 언어 칸 = 빈 문구, ';' 줄에서 끝
    // GUI 의 키 = ID, Name/Scripts 의 키 = m_lstLanguage 뒤의 리스트 이름 (리스트 안의 줄 순서 = 인덱스)
    public static void Load_Language_Files()
    {
        // A repeated ID keeps the last row read.
        foreach (string[] arrCol in Read_Language_File("Language/Language_GUI", 1))
            m_dicLanguage_GUI[arrCol[0]] = new LANG_GUI { strKor = arrCol[1], strEng = arrCol[2], strSpa = arrCol[3], strPor = arrCol[4], strGerm = arrCol[5], strChn_Simple = arrCol[6], strChn_Tradi = arrCol[7] };

        foreach (string[] arrCol in Read_Language_File("Language/Language_Name", 1))
            ((List<LANG_NAME>)typeof(Language_Data).GetField("m_lstLanguage" + arrCol[0]).GetValue(null)).Add(
                new LANG_NAME { strKor = arrCol[1], strEng = arrCol[2], strSpa = arrCol[3], strPor = arrCol[4], strGerm = arrCol[5], strChn_Simple = arrCol[6], strChn_Tradi = arrCol[7] });

        foreach (string[] arrCol in Read_Language_File("Language/Language_Scripts", 2))
            ((List<LANG_SCRIPT>)typeof(Language_Data).GetField("m_lstLanguage" + arrCol[0]).GetValue(null)).Add(
                new LANG_SCRIPT { strTitleKor = arrCol[1], strScriptsKor = arrCol[2], strTitleEng = arrCol[3], strScriptsEng = arrCol[4], strTitleSpa = arrCol[5], strScriptsSpa = arrCol[6],
                                  strTitlePor = arrCol[7], strScriptsPor = arrCol[8], strTitleGerm = arrCol[9], strScriptsGerm = arrCol[10],
                                  strTitleChn_Simple = arrCol[11], strScriptsChn_Simple = arrCol[12], strTitleChn_Tradi = arrCol[13], strScriptsChn_Tradi = arrCol[14] });
    }

    // nLangCol : 언어 하나의 칸 수. 키 + 7개 언어 칸으로 채운 줄들을 반환
    private static List<string[]> Read_Language_File(string strResourcePath, int nLangCol)
    {
        List<string[]> lstLine = new List<string[]>();
        // A missing file only logs the error. The matching lists stay empty, so every lookup on
        // them returns an empty string or null.
        TextAsset tempDataFileReader = Resources.Load(strResourcePath) as TextAsset;
        if (tempDataFileReader == null)
        {
            Debug.Log("[ERROR] CAN'T FIND FILE! " + strResourcePath);
            return lstLine;
        }

        StringReader dataReader = new StringReader(tempDataFileReader.text);
        string tempLine = dataReader.ReadLine();
        // Reading stops at the first line containing ';' anywhere, so no phrase may contain ';'.
        while (tempLine != null && !tempLine.Contains(";"))
        {
            // Blank lines are skipped and do not take an index.
            if (tempLine.Length > 0)
            {
                // A literal backslash-n in the file becomes a real line break before splitting, so
                // a text cell can span lines on screen.
                string[] tempSplit = tempLine.Replace("\\n", "\n").Split('|');
                // Each row gets one key column plus seven languages of nLangCol cells each, so GUI
                // and Name rows have 8 cells and Scripts rows have 15. Cells past the end of the
                // file row become empty, and extra cells in the file row are ignored.
                string[] arrCol = new string[1 + 7 * nLangCol];
                for (int i = 0; i < arrCol.Length; ++i)
                    arrCol[i] = i < tempSplit.Length ? tempSplit[i] : string.Empty;
                // 비어 있는 언어 칸은 같은 자리의 영어 칸으로 읽는다
                for (int i = 1; i < arrCol.Length; ++i)
                    if (arrCol[i].Length == 0)
                        arrCol[i] = arrCol[1 + nLangCol + (i - 1) % nLangCol];
                lstLine.Add(arrCol);
            }
            tempLine = dataReader.ReadLine();
        }

        return lstLine;
    }

    //요청된 아이디에 해당되는 언어 데이터를 반환
    public static string Req_Get_Language_GUI(string strID)
    {
        string strLanguage = string.Empty;
        LANG_GUI struLang;
        // For an unknown ID, struLang stays default with every field null, so this method returns
        // null rather than an empty string.
        m_dicLanguage_GUI.TryGetValue(strID, out struLang);
        switch (m_nSystemLanguage)
        {
            case SystemLanguage.Korean:         strLanguage = struLang.strKor; break;
            case SystemLanguage.Spanish:        strLanguage = struLang.strSpa; break;
            case SystemLanguage.Portuguese:     strLanguage = struLang.strPor; break;
            case SystemLanguage.German:         strLanguage = struLang.strGerm; break;
            case SystemLanguage.ChineseSimplified: strLanguage = struLang.strChn_Simple; break;
            // Generic Chinese shares the traditional column. Every language not listed falls to
            // English.
            case SystemLanguage.ChineseTraditional:
            case SystemLanguage.Chinese:        strLanguage = struLang.strChn_Tradi; break;
            default:                            strLanguage = struLang.strEng; break;
        }

        if( strLanguage != null && strLanguage != string.Empty )
        {
            strLanguage = strLanguage.Replace("\\n", "\n");
        }

        return strLanguage;
    }

    //요청된 아이디에 해당되는 언어 데이터를 반환
    public static string Req_Get_Language_Name(int nIDX, ref List<LANG_NAME> LangList)
    {
        string strLanguage = string.Empty;
        // nIDX must be zero or more, because only the upper bound is checked. An index at or past
        // Count returns an empty string.
        if( nIDX < LangList.Count )
        {
            switch (m_nSystemLanguage)
            {
                case SystemLanguage.Korean:             strLanguage = LangList[nIDX].strKor; break;
                case SystemLanguage.Spanish:            strLanguage = LangList[nIDX].strSpa; break;
                case SystemLanguage.Portuguese:         strLanguage = LangList[nIDX].strPor; break;
                case SystemLanguage.German:             strLanguage = LangList[nIDX].strGerm; break;
                case SystemLanguage.ChineseSimplified:  strLanguage = LangList[nIDX].strChn_Simple; break;
                case SystemLanguage.ChineseTraditional:
                case SystemLanguage.Chinese:            strLanguage = LangList[nIDX].strChn_Tradi; break;
                default:                                strLanguage = LangList[nIDX].strEng; break;
            }
        }

        return strLanguage;
    }

    //요청된 아이디에 해당되는 언어 데이터를 반환
    public static string Req_Get_Language_Name(int nIDX, ref List<LANG_SCRIPT> LangList)
    {
        string strLanguage = string.Empty;
        if( nIDX < LangList.Count )
        {
            switch (m_nSystemLanguage)
            {
                case SystemLanguage.Korean:             strLanguage = LangList[nIDX].strTitleKor; break;
                case SystemLanguage.Spanish:            strLanguage = LangList[nIDX].strTitleSpa; break;
                case SystemLanguage.Portuguese:         strLanguage = LangList[nIDX].strTitlePor; break;
                case SystemLanguage.German:             strLanguage = LangList[nIDX].strTitleGerm; break;
                case SystemLanguage.ChineseSimplified:  strLanguage = LangList[nIDX].strTitleChn_Simple; break;
                case SystemLanguage.ChineseTraditional:
                case SystemLanguage.Chinese:            strLanguage = LangList[nIDX].strTitleChn_Tradi; break;
                default:                                strLanguage = LangList[nIDX].strTitleEng; break;
            }
        }

        return strLanguage;
    }
    public static string Req_Get_Language_Scripts(int nIDX, ref List<LANG_SCRIPT> LangList)
    {
        string strLanguage = string.Empty;
        if( nIDX < LangList.Count )
        {
            switch (m_nSystemLanguage)
            {
                case SystemLanguage.Korean:             strLanguage = LangList[nIDX].strScriptsKor; break;
                case SystemLanguage.Spanish:            strLanguage = LangList[nIDX].strScriptsSpa; break;
                case SystemLanguage.Portuguese:         strLanguage = LangList[nIDX].strScriptsPor; break;
                case SystemLanguage.German:             strLanguage = LangList[nIDX].strScriptsGerm; break;
                case SystemLanguage.ChineseSimplified:  strLanguage = LangList[nIDX].strScriptsChn_Simple; break;
                case SystemLanguage.ChineseTraditional:
                case SystemLanguage.Chinese:            strLanguage = LangList[nIDX].strScriptsChn_Tradi; break;
                default:                                strLanguage = LangList[nIDX].strScriptsEng; break;
            }
        }

        return strLanguage;
    }



    //요청된 오브젝트에 수를 삽입 하고 반환 한다.
    public static string Req_Insert_Numver(string strOrg, string strNum)
    {
        string strLanguage = strOrg;
        // Every "xx" gets the same number, so "xx / xx" with "3" gives "3 / 3".
        strLanguage = strLanguage.Replace("xx", strNum);

        return strLanguage;
    }
    //요청된 오브젝트에 수를 삽입 하고 반환 한다.
    public static string Req_Insert_NumverArray(string strOrg, string[] arrstrNum)
    {
        string strLanguage = string.Empty;

        // Splitting removes the markers, and number i is appended with a leading space to piece i.
        // For "Lv xx Atk xx", the pieces are "Lv ", " Atk " and "". With {"5","10"} the result is
        // "Lv  5 Atk  10". Numbers beyond the piece count are dropped, and markers without a
        // number just vanish.
        string[] arrstrReplace = strOrg.Split(new string[] { "xx" }, System.StringSplitOptions.None);
        for (int i = 0; i < arrstrNum.Length; ++i)
        {
            if( i < arrstrReplace.Length )
                arrstrReplace[i] += " " + arrstrNum[i];
        }

        for( int i = 0; i < arrstrReplace.Length; ++i )
        {
            strLanguage += arrstrReplace[i];
        }

        return strLanguage;
    }
};
