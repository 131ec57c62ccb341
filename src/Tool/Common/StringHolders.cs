namespace Tool.Common
{
    /// <summary>
    /// 报告模板、清理用的正则、简繁对照等文字
    /// </summary>
    internal static class TextCatalog
    {
        // 批量下载报告（UTF-8 的 HTML）：Note 为整页，Xref、Form、Target 为其中的标题、各行与统计
        internal const string Note = "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{title}</title><style>body{font:14px sans-serif;margin:20px}table{border-collapse:collapse;width:100%}th,td{border:1px solid #ccc;padding:6px;text-align:left}tr.fail{color:#c00}</style></head><body><h3>{title}</h3><p>{summary}</p><table><tr><th>序号</th><th>网址</th><th>保存位置</th><th>状态</th><th>原因</th><th>时间</th></tr>{rows}</table></body></html>";
        internal const string Xref = "{title}";
        internal const string Form = "{rows}";
        internal const string Target = "{summary}";
        internal const string Queue = "成功 ";
        internal const string Context = " 个，失败 ";
        internal const string Journal = " 个";
        internal const string Keyword = "<tr";
        internal const string Verdict = " class=\"fail\"";
        internal const string Attribute = "><td>";
        internal const string Umbrella = "</td><td>";
        internal const string Signature = "<a href=\"";
        internal const string Salutation = "\" target=\"_blank\">";
        internal const string Reference = "</a>";
        internal const string Closing = "<br/>";
        internal const string Era = "</td><td>";
        internal const string Tagline = "<a href=\"file:///";
        internal const string Detail = "\" target=\"_blank\">";
        internal const string Box = "</a>";
        internal const string Remark = "\\index.html";
        internal const string Kernel = "</td><td>";
        internal const string Layer = "成功";
        internal const string Glossary = "失败";
        internal const string Token = "</td><td>";
        internal const string Function = "</td><td>";
        internal const string Unit = "</td></tr>";
        /// <summary>
        /// 顶级域名后缀：通用的二级标签（.com、.net……）在国家代码之前
        /// </summary>
        internal const string Index = ".com|.net|.org|.gov|.edu|.co|.ac|.info|.biz|.name|.pro|.mobi|.asia|.top|.xyz|.vip|.club|.site|.shop|.online|.tech|.wang|.ltd|.cc|.tv|.me|.io|.la|.ws|.cn|.hk|.tw|.mo|.uk|.jp|.kr|.de|.fr|.ru|.us|.ca|.au|.in|.sg|.nl|.it|.es|.eu";
        /// <summary>
        /// script 块；统计与广告脚本按 TextDecoder2 中的标记识别
        /// </summary>
        internal const string Sample = @"<script\b[^>]*>.*?</script>";
        internal const string Echo = @"<!--.*?-->";
        /// <summary>
        /// 条件注释（保留）
        /// </summary>
        internal const string Xylem = @"^<!--\s*(\[if\b|<!\[endif\])";
        internal const string Outline = @"[\r\n]+";
        /// <summary>
        /// 查找插入的关键词占位符：{#32位GUID#}（与 PlaceholderMarks.Start、PlaceholderMarks.End 拼出的一致）
        /// </summary>
        internal const string Ledger = @"\{#";
        internal const string Output = "[0-9a-f]{32}";
        internal const string Segment = @"#\}";
        /// <summary>
        /// 解码实体时保留的写法
        /// </summary>
        internal const string Quota = "&lt;|&gt;|&amp;|&quot;|&#39;|&apos;|&nbsp;|&#60;|&#62;|&#34;|&#38;";
        internal const string File = "tmask";
        /// <summary>
        /// 简体字与对应的繁体字，逐字对照（OpenCC 字表）
        /// </summary>
        internal const string Greeting = "为钵坝干鳄鳁钥钩钟闲阅鲞录镎颓钻锫镰锤镇镋镌钟镢骂鸡鹇锈锐钫炼针鹚颜鉴缰饥么台须凫酝发卤赍辒说证谥谣谫毁赝赃裥赞脏蕴参迹莼艳药复袅里馆烟绣线绷绿绱缊绦纤绝毁滟瘘签获团荡竖画坛坛产苏宁众个捣湿悫台榉壳汇历牦凄叹沩干术冲坛荫哗尝啮勋恶当别录汇铲埙苏坛墙采奖厕历妫娴仑伪净启采岁并醖輼緼縆䩄锺钜镟馀麹麺麽谘讬藴缐稆渖昵䌽侭䦆䙓㳽㓰鉴銮錾餍葱薮蘖蟏襕訚詟豮儿嚣塆墙嬷廪煴熏獭礼簖紧絷攒楼檩歼淀䀥䁖䂵䃅䇲䉤䎬䏝䗖䝙䟢䶮㔉㘎㚯㡎㥪㨫㲿㴋㺍铀铁铂铃铄铅铆铇铈铉铊铋铌铍铎铏铐铑铒铓铔铕铖铗铘铙铚铛铜铝铞铟铠铡铢铣铤铥铦铧铨铩铪铫铬铭铮铯铰铱铲铳铴铵银铷铸铹铺铻铼铽链铿销锁锂锃锄锅锆锇锈锉锊锋锌锍锎锏锐锑锒锓锔锕锖锗锘错锚锛锜锝锞锟锠锡锢锣锤锥锦锧锨锩锪锫锬锭键锯锰锱锲锳锴锵锶锷锸锹锻锼锽锾锿鲀鲁鲂鲃鲄鲅鲆鲇鲈鲉鲊鲋鲌鲍鲎鲏鲐鲑鲒鲓鲔鲕鲖鲗鲘鲙鲚鲛鲜鲝鲞鲟鲠鲡鲢鲣鲤鲥鲦鲧鲨鲩鲪鲫鲬鲭鲮鲯鲰鲱鲲鲳鲴鲵鲶鲷鲸鲹鲺鲻鲼鲽鲾鲿钅钆钇针钉钊钋钌钍钎钏钐钑钒钓钔钕钖钗钘钙钚钛钝钞钟钠钡钢钣钤钥钦钧钨钩钪钫钬钭钮钯钰钱钲钳钴钵钶钷钸钹钺钻钼钽钾钿镀镁镂镃镄镅镆镇镈镉镊镋镌镍镎镏镐镑镒镓镔镕镖镗镘镙镚镛镜镝镞镠镡镢镣镤镥镦镧镨镩镪镫镬镭镮镯镰镱镲镳镴镵镶长鹀鹁鹂鹃鹄鹅鹆鹇鹈鹉鹊鹋鹌鹍鹎鹏鹐鹑鹒鹓鹔鹕鹖鹗鹘鹙鹚鹛鹜鹝鹞鹟鹠鹡鹢鹣鹤鹥鹦鹧鹨鹩鹪鹫鹬鹭鹮鹯鹰鹱鹲鹳鹴鹾颀颁颂颃预颅领颇颈颉颊颋颌颍颎颏颐频颒颓颔颕颖颗题颙颚颛颜额颞颟颠颡颢颣颤颥颦颧骀骁骂骃骄骅骆骇骈骉骊骋验骍骎骏骐骑骒骓骔骕骖骗骘骙骚骛骜骝骞骟骠骡骢骣骤骥骦骧鳀鳁鳂鳃鳄鳅鳆鳇鳈鳉鳊鳋鳌鳍鳎鳏鳐鳑鳒鳓鳔鳕鳖鳗鳘鳙鳚鳛鳜鳝鳞鳟鳠鳡鳢鳣鳤阀阁阂阃阄阅阆阇阈阉阊阋阌阍阎阏阐阑阒阓阔阕阖阗阘阙阚阛队阳阴阵阶鸟鸠鸡鸢鸣鸤鸥鸦鸧鸨鸩鸪鸫鸬鸭鸮鸯鸰鸱鸲鸳鸴鸵鸶鸷鸸鸹鸺鸻鸼鸽鸾鸿饣饤饥饦饧饨饩饪饫饬饭饮饯饰饱饲饳饴饵饶饷饸饹饺饻饼饽饾饿门闩闪闫闬闭问闯闰闱闲闳间闵闶闷闸闹闺闻闼闽闾闿馁馂馃馄馅馆馇馈馉馊馋馌馍馎馏馐馑馒馓馔馕马驭驮驯驰驱驲驳驴驵驶驷驸驹驺驻驼驽驾驿龀龁龂龃龄龅龆龇龈龉龊龋龌龙龚龛龟风飏飐飑飒飓飔飕飖飗飘飙飚飞飨页顶顷顸项顺须顼顽顾顿际陆陇陈陉陕陦陧陨险郁郏郐郑郓郦郧郸酂酝酦酱酽酾酿韦韧韨韩韪韫韬韵邓邝邬邮邹邺邻适选逊递逦逻雇雏雠雳雾黄黉黡黩黪黾随隐隶隽难靓靔静靥麦麸霁霉霡霭鞑鞒鞯鞲鱼鱽鱾鱿鼋鼌鼍鼹鿎鿏鿒鿔采释里髅髋髌齐齑齿遗遥鬓鬶魇魉诀证诂诃评诅识诇诈诉诊诋诌词诎诏诐译诒诓诔试诖诗诘诙诚诛诜话诞诟诠诡询诣诤该详诧诨诩诪诫诬语诮误诰诱诲诳说诵诶请诸诹诺读诼诽课诿谀谁谂调谄谅谆谇谈谉谊谋谌谍谎谏谐谑谒谓谔谕谖谗谙谚谛谜谝谞谟谠谡谢谣谤谥谦谧谨谩谪谫谬谭谮谯谰谱谲谳谴谵谶赀赁赂赃资赅赆赇赈赉赊赋赌赍赎赏赐赑赒赓赔赕赖赗赘赙赚赛赜赝赞赟赠赡赢赣赪赵赶贝贞负贠贡财责贤败账货质贩贪贫贬购贮贯贰贱贲贳贴贵贶贷贸费贺贻贼贽贾贿辀辁辂较辄辅辆辇辈辉辊辋辌辍辎辏辐辑辒输辔辕辖辗辘辙辚辞辟辩辫边辽达讠计订讣认讥讦讧讨让讪讫训议讯记讱讲讳讴讵讶讷许讹论讻讼讽设访车轧轨轩轪轫转轭轮软轰轱轲轳轴轵轶轷轸轹轺轻轼载轾轿荆荐荙荚荛荜荝荞荟荠荡荣荤荥荦荧荨荩荪荫荬荭荮药见观觃规觅视觇览觉觊觋觌觍觎觏觐觑觞触觯迁过迈运还这进远违连迟迩迳迹胀胁胆胜胧胨胪胫胶脉脍脏脐脑脓脔脚脱脶脸苁苇苈苋苌苍苎苏苧苹莅莱莲莳莴莶获莸莹莺莼虏虑虚虫虬虮虱虽虾虿跃跄跖跞践跶跷跸跹跻蛊蛎蛏蛮蛰蛱蛲蛳蛴腊腌腘腭腻腼腽腾聂聋职聍联聩聪肃肠肤肮肴肾肿范茎茏茑茔茕茧萚萝萤营萦萧萨蒀蒇蒉蒋蒌蒏蚀蚁蚂蚃蚕蚝蚬装裆裈裢裣裤裥舆舣舰舱舻节芈芗芜芦蓝蓟蓠蓣蓥蓦蔂蔷蔹蔺蔼蝇蝈蝉蝎蝼蝾衅衔补衬衮袄袅袆袜袭袯耢耧耸耻踌踪踬踯蹑蹒蹰蹿艰艳艺蕰蕲蕴蜕蜗蜡趋趱趸躏躜躯膑膻臜藓螀螨褛褴誉誊净凄准凉减凑凛几凤凫凭凯凶击凿厂厅历厉压厌厍厐厕厘厢厣厦厨厩厮县刍划刘则刚创删别刬刭刹刽刾刿华协单卖占卢卤卧卫却卺叁参叆叇双发变叙叠台叶号叹叽币帅师帏帐帘帜带帧帮帱帻帼吁吃后吓吕吗吨听启吴冁内冈册写军农冯冲决况冻响哑哒哓哔哕哗哙哜哝哟垄垅垆垒垦垩垫垭垯垱垲垴岁岂岖岗岘岚岛岩岭岳岽岿庄庆床庐庑库应庙庞废庼呐呒呓呕呖呗员呙呛呜宁宝实宠审宪宫宽宾开异弃弑张弥弪弯弹强兑兖党兰关兴兹养兽劝办务劢动励劲劳势团园囱围囵国图坏块坚坛坜坝坞坟坠处备复够头夸夹夺娄娅娆娇娈娱娲娴层屃屉届属屡屦屿咏咙咛咝咤咨咸啧啬啭啮啯啰啴啸将尔尘尝尧尴尸尽峃峄峡峣峤峥峦峰归当录彟彦彨彻唇唛唝唠唡唢唤剀剂剐剑剥剧奁奂奋奖奥妆妇妈妩妪妫忆忏忧忾傤傥傧储傩匀匦匮区医壮声壳壶壸寝对寻导寿幂干并广偬偻偾偿喷喽喾圆圣圹场婳婴婵婶崂崃崄崭巅巩巯征径徕债倾嘘嘤嘱埘埙埚姗姹嫒嫔嫱孙学孪嵘嵚嵝勋勚嗫嗳噜堑堕媪媭绀绁绂练组绅细织终绉绊绋绌绍绎经绐绑绒结绔绕绖绗绘给绚绛络绝绞统绠绡绢绣绤绥绦继绨绩绪绫绬续绮绯绰绱绲绳维绵绶绷绸绹绺绻综绽绾绿缀缁缂缃缄缅缆缇缈缉缊缋缌缍缎缏缑缒缓缔缕编缗缘缙缚缛缜缝缞缟缠缡缢缣缤缥缦缧缨缩缪缫缬缭缮缯缰缱缲缳缴缵纟纠纡红纣纤纥约级纨纩纪纫纬纭纮纯纰纱纲纳纴纵纶纷纸纹纺纻纼纽纾线烁烂烃烛烟烦烧烨烩烫烬热疖疗疟疠疡疬疭疮疯疱疴狈狝狞独狭狮狯狰狱狲玑玙玚玛玮环现玱玺础硁硕硖硗硙硚确硵硷秃秆种秘积称秽秾痈痉痒痖痨痪痫痴砀码砖砗砚砜砺砻砾窃窍窎窑窜窝窥窦窭筑筚筛筜筝筹筼签筿炀炉炖炜炝点炼炽猃猎猕猡猪猫猬献瘅瘆瘗瘘瘪瘫瘾瘿简箓箦箧箨箩箪箫灏灭灯灵灶灾灿笃笋笔笕笺笼笾盏盐监盖盗盘祃祎祢祯祷祸粜粝粤粪粮粽罂网罗罚罢罴犊状犷犸犹矫矶矾矿篑篓篮篯篱牍牦牵牺珐珑珰珲琎琏琐琼皂皑皱皲碍碛碜碱禀禄禅离税稣稳籁籴类籼糁糇糍羁羟羡群焕焖焘瑶瑷瑸瓒瓮瓯癞癣癫眍眦眬睁睐睑瞆瞒瞩穑穞穷翘翙翚爱爷璎电画畅畴竖竞浃浅浆浇浈浉浊测浍济浏浐浑浒浓浔浕挂挚挛挜挝挞挟挠挡挢挣挤挥挦栀栅标栈栉栊栋栌栎栏树栖栗样栾涂涌涚涛涝涞涟涠涡涢涣涤润涧涨涩杀杂权杠条来杨杩杰沄沟没沣沤沥沦沧沨沩沪滗滚滞滟滠满滢滤滥滦滨滩滪泞泪泶泷泸泺泻泼泽泾怀态怂怃怄怅怆怜总怼怿恋恒恳恶恸恹恺恻恼恽扑托执扩扪扫扬扰极构枞枢枣枥枧枨枪枫枭桠桡桢档桤桥桦桧桨桩桪渊渌渍渎渐渑渔渗温游抚抛抟抠抡抢护报担拟拢拣拥拦拧拨择惊惧惨惩惫惬惭惮惯戆戋戏戗战戬戯户椁椝椟椠椢椤椫椭椮殁殇残殒殓殚殡殴捝捞损捡换捣据搀搁搂搄搅携毁毂毕毙毡毵悦悫悬悭悮悯掳掴掷掸掺掼摄摅摆摇摈摊撄撑撵撷撸撺无旧时旷旸昙昼昽显晋晒晓晔晕晖榄榅榇榈榉榝潆潇潋潍潜潴愠愤愦愿敌敚敛敩数斋斓斗斩断梦梼梾梿氇气氢氩氲溁溃溅溆溇暂暧术朴机槚槛槟槠橥橱橹橼欢欤欧汇汉汤汹懑懒懔揽揾揿柜柠柽检棁棂横樯樱洁洒洼慑慭擜擞湾湿澛澜濑濒万与丑专业丛东丝丢两严丧个丰临为丽举众优伙会伛伞伟传伡伣伤伥伦伧伪伫争于亏云亘亚产亩亲亵亸亿䌶䌷䌸䌹䌺䌻䌼䌾䌿么义乌乐乔习乡书买乱仅仆从仑仓仪们价侠侣侥侦侧侨侩侪侬俣俦俨俩俪俫俭䦂䦃䦅䦶䦷䲝䲟䲠䲡䲢䲣䴓䴔䴕䴖䴗䴘䴙䜣䜤䜧䜩体余佣佥䓓䓕䓖䓨䞍䞐䥺䥽䥾䅉䅟䍀䍁䍠䙌䯄䯅㛀㛣㛤㳔㳕㳠㳡㧏㧐㧑㧟㧰㭎㭏㭤㭴㑇㑈㑔㑩㐷㐹㐽㓥㟆㟥㶉㶶㶽㻅㖊㖞㤘㤽㱩㱮";
        internal const string Intro = "為缽垻乾鰐鰛鈅鈎鈡閑閲鮝録錼頽鉆鉳鎌鎚鎭鎲鎸鐘鐝駡鷄鷴銹鋭鍅鍊鍼鶿顔鑒韁饑麽颱鬚鳬醖髮鹵賫輼説証謚謡謭譭贋贜襇讚臟藴蔘蹟蒓艷葯複裊裡舘菸綉綫綳緑緔緼縧縴絶燬灧瘺簽穫糰盪竪畵罈罎産甦甯眾箇擣濕慤檯欅殻滙曆氂淒歎溈榦朮沖壜廕嘩嚐嚙勛噁噹彆彔彙剷塤囌墰墻寀奬厠厤媯嫻崙偽凈啟埰嵗併醞轀縕緪靦鍾鉅鏇餘麴麪麼諮託蘊線穭瀋暱綵儘钁襬瀰劃鑑鑾鏨饜蔥藪櫱蠨襴誾讋豶兒囂壪牆嬤廩熅燻獺禮籪緊縶攢樓檁殲澱䁻瞜碽磾筴籔䎱膞螮貙躎龑劚㘚㜄幓慺㩜瀇潚獱鈾鐵鉑鈴鑠鉛鉚鉋鈰鉉鉈鉍鈮鈹鐸鉶銬銠鉺鋩錏銪鋮鋏鋣鐃銍鐺銅鋁銱銦鎧鍘銖銑鋌銩銛鏵銓鎩鉿銚鉻銘錚銫鉸銥鏟銃鐋銨銀銣鑄鐒鋪鋙錸鋱鏈鏗銷鎖鋰鋥鋤鍋鋯鋨鏽銼鋝鋒鋅鋶鐦鐧銳銻鋃鋟鋦錒錆鍺鍩錯錨錛錡鍀錁錕錩錫錮鑼錘錐錦鑕鍁錈鍃錇錟錠鍵鋸錳錙鍥鍈鍇鏘鍶鍔鍤鍬鍛鎪鍠鍰鎄魨魯魴䰾魺鮁鮃鮎鱸鮋鮓鮒鮊鮑鱟鮍鮐鮭鮚鮳鮪鮞鮦鰂鮜鱠鱭鮫鮮鮺鯗鱘鯁鱺鰱鰹鯉鰣鰷鯀鯊鯇鮶鯽鯒鯖鯪鯕鯫鯡鯤鯧鯝鯢鯰鯛鯨鰺鯴鯔鱝鰈鰏鱨釒釓釔針釘釗釙釕釷釺釧釤鈒釩釣鍆釹鍚釵鈃鈣鈈鈦鈍鈔鍾鈉鋇鋼鈑鈐鑰欽鈞鎢鉤鈧鈁鈥鈄鈕鈀鈺錢鉦鉗鈷鉢鈳鉕鈽鈸鉞鑽鉬鉭鉀鈿鍍鎂鏤鎡鐨鎇鏌鎮鎛鎘鑷钂鐫鎳鎿鎦鎬鎊鎰鎵鑌鎔鏢鏜鏝鏍鏰鏞鏡鏑鏃鏐鐔钁鐐鏷鑥鐓鑭鐠鑹鏹鐙鑊鐳鐶鐲鐮鐿鑔鑣鑞鑱鑲長鵐鵓鸝鵑鵠鵝鵒鷳鵜鵡鵲鶓鵪鵾鵯鵬鵮鶉鶊鵷鷫鶘鶡鶚鶻鶖鷀鶥鶩鷊鷂鶲鶹鶺鷁鶼鶴鷖鸚鷓鷚鷯鷦鷲鷸鷺䴉鸇鷹鸌鸏鸛鸘鹺頎頒頌頏預顱領頗頸頡頰頲頜潁熲頦頤頻頮頹頷頴穎顆題顒顎顓顏額顳顢顛顙顥纇顫顬顰顴駘驍罵駰驕驊駱駭駢驫驪騁驗騂駸駿騏騎騍騅騌驌驂騙騭騤騷騖驁騮騫騸驃騾驄驏驟驥驦驤鯷鰮鰃鰓鱷鰍鰒鰉鰁鱂鯿鰠鰲鰭鰨鰥鰩鰟鰜鰳鰾鱈鱉鰻鰵鱅䲁鰼鱖鱔鱗鱒鱯鱤鱧鱣䲘閥閣閡閫鬮閱閬闍閾閹閶鬩閿閽閻閼闡闌闃闠闊闋闔闐闒闕闞闤隊陽陰陣階鳥鳩雞鳶鳴鳲鷗鴉鶬鴇鴆鴣鶇鸕鴨鴞鴦鴒鴟鴝鴛鷽鴕鷥鷙鴯鴰鵂鴴鵃鴿鸞鴻飠飣飢飥餳飩餼飪飫飭飯飲餞飾飽飼飿飴餌饒餉餄餎餃餏餅餑餖餓門閂閃閆閈閉問闖閏闈閒閎間閔閌悶閘鬧閨聞闥閩閭闓餒餕餜餛餡館餷饋餶餿饞饁饃餺餾饈饉饅饊饌饢馬馭馱馴馳驅馹駁驢駔駛駟駙駒騶駐駝駑駕驛齔齕齗齟齡齙齠齜齦齬齪齲齷龍龔龕龜風颺颭颮颯颶颸颼颻飀飄飆飈飛饗頁頂頃頇項順須頊頑顧頓際陸隴陳陘陝隯隉隕險鬱郟鄶鄭鄆酈鄖鄲酇醞醱醬釅釃釀韋韌韍韓韙韞韜韻鄧鄺鄔郵鄒鄴鄰適選遜遞邐邏僱雛讎靂霧黃黌黶黷黲黽隨隱隸雋難靚靝靜靨麥麩霽黴霢靄韃鞽韉韝魚魛魢魷黿鼂鼉鼴䃮䥑鿓鎶採釋裏髏髖髕齊齏齒遺遙鬢鬹魘魎訣證詁訶評詛識詗詐訴診詆謅詞詘詔詖譯詒誆誄試詿詩詰詼誠誅詵話誕詬詮詭詢詣諍該詳詫諢詡譸誡誣語誚誤誥誘誨誑說誦誒請諸諏諾讀諑誹課諉諛誰諗調諂諒諄誶談讅誼謀諶諜謊諫諧謔謁謂諤諭諼讒諳諺諦謎諞諝謨讜謖謝謠謗諡謙謐謹謾謫譾謬譚譖譙讕譜譎讞譴譫讖貲賃賂贓資賅贐賕賑賚賒賦賭齎贖賞賜贔賙賡賠賧賴賵贅賻賺賽賾贗贊贇贈贍贏贛赬趙趕貝貞負貟貢財責賢敗賬貨質販貪貧貶購貯貫貳賤賁貰貼貴貺貸貿費賀貽賊贄賈賄輈輇輅較輒輔輛輦輩輝輥輞輬輟輜輳輻輯轀輸轡轅轄輾轆轍轔辭闢辯辮邊遼達訁計訂訃認譏訐訌討讓訕訖訓議訊記訒講諱謳詎訝訥許訛論訩訟諷設訪車軋軌軒軑軔轉軛輪軟轟軲軻轤軸軹軼軤軫轢軺輕軾載輊轎荊薦薘莢蕘蓽萴蕎薈薺蕩榮葷滎犖熒蕁藎蓀蔭蕒葒葤藥見觀覎規覓視覘覽覺覬覡覿覥覦覯覲覷觴觸觶遷過邁運還這進遠違連遲邇逕跡脹脅膽勝朧腖臚脛膠脈膾髒臍腦膿臠腳脫腡臉蓯葦藶莧萇蒼苧蘇薴蘋蒞萊蓮蒔萵薟獲蕕瑩鶯蓴虜慮虛蟲虯蟣蝨雖蝦蠆躍蹌蹠躒踐躂蹺蹕躚躋蠱蠣蟶蠻蟄蛺蟯螄蠐臘醃膕齶膩靦膃騰聶聾職聹聯聵聰肅腸膚骯餚腎腫範莖蘢蔦塋煢繭蘀蘿螢營縈蕭薩蒕蕆蕢蔣蔞醟蝕蟻螞蠁蠶蠔蜆裝襠褌褳襝褲襉輿艤艦艙艫節羋薌蕪蘆藍薊蘺蕷鎣驀虆薔蘞藺藹蠅蟈蟬蠍螻蠑釁銜補襯袞襖嫋褘襪襲襏耮耬聳恥躊蹤躓躑躡蹣躕躥艱豔藝薀蘄蘊蛻蝸蠟趨趲躉躪躦軀臏羶臢蘚螿蟎褸襤譽謄淨悽準涼減湊凜幾鳳鳧憑凱兇擊鑿廠廳歷厲壓厭厙龎廁釐廂厴廈廚廄廝縣芻劃劉則剛創刪別剗剄剎劊㓨劌華協單賣佔盧滷臥衛卻巹叄參靉靆雙發變敘疊臺葉號嘆嘰幣帥師幃帳簾幟帶幀幫幬幘幗籲喫後嚇呂嗎噸聽啓吳囅內岡冊寫軍農馮衝決況凍響啞噠嘵嗶噦譁噲嚌噥喲壟壠壚壘墾堊墊埡墶壋塏堖歲豈嶇崗峴嵐島巖嶺嶽崬巋莊慶牀廬廡庫應廟龐廢廎吶嘸囈嘔嚦唄員咼嗆嗚寧寶實寵審憲宮寬賓開異棄弒張彌弳彎彈強兌兗黨蘭關興茲養獸勸辦務勱動勵勁勞勢團園囪圍圇國圖壞塊堅壇壢壩塢墳墜處備復夠頭誇夾奪婁婭嬈嬌孌娛媧嫺層屓屜屆屬屢屨嶼詠嚨嚀噝吒諮鹹嘖嗇囀齧嘓囉嘽嘯將爾塵嘗堯尷屍盡嶨嶧峽嶢嶠崢巒峯歸當錄彠彥彲徹脣嘜嗊嘮啢嗩喚剴劑剮劍剝劇奩奐奮獎奧妝婦媽嫵嫗嬀憶懺憂愾儎儻儐儲儺勻匭匱區醫壯聲殼壺壼寢對尋導壽冪幹並廣傯僂僨償噴嘍嚳圓聖壙場嫿嬰嬋嬸嶗崍嶮嶄巔鞏巰徵徑徠債傾噓嚶囑塒壎堝姍奼嬡嬪嬙孫學孿嶸嶔嶁勳勩囁噯嚕塹墮媼嬃紺紲紱練組紳細織終縐絆紼絀紹繹經紿綁絨結絝繞絰絎繪給絢絳絡絕絞統綆綃絹繡綌綏絛繼綈績緒綾緓續綺緋綽鞝緄繩維綿綬繃綢綯綹綣綜綻綰綠綴緇緙緗緘緬纜緹緲緝縕繢緦綞緞緶緱縋緩締縷編緡緣縉縛縟縝縫縗縞纏縭縊縑繽縹縵縲纓縮繆繅纈繚繕繒繮繾繰繯繳纘糹糾紆紅紂纖紇約級紈纊紀紉緯紜紘純紕紗綱納紝縱綸紛紙紋紡紵紖紐紓線爍爛烴燭煙煩燒燁燴燙燼熱癤療瘧癘瘍癧瘲瘡瘋皰痾狽獮獰獨狹獅獪猙獄猻璣璵瑒瑪瑋環現瑲璽礎硜碩硤磽磑礄確磠礆禿稈種祕積稱穢穠癰痙癢瘂癆瘓癇癡碭碼磚硨硯碸礪礱礫竊竅窵窯竄窩窺竇窶築篳篩簹箏籌篔籤篠煬爐燉煒熗點煉熾獫獵獼玀豬貓蝟獻癉瘮瘞瘻癟癱癮癭簡籙簀篋籜籮簞簫灝滅燈靈竈災燦篤筍筆筧箋籠籩盞鹽監蓋盜盤禡禕禰禎禱禍糶糲粵糞糧糉罌網羅罰罷羆犢狀獷獁猶矯磯礬礦簣簍籃籛籬牘犛牽犧琺瓏璫琿璡璉瑣瓊皁皚皺皸礙磧磣鹼稟祿禪離稅穌穩籟糴類秈糝餱餈羈羥羨羣煥燜燾瑤璦璸瓚甕甌癩癬癲瞘眥矓睜睞瞼瞶瞞矚穡穭窮翹翽翬愛爺瓔電畫暢疇豎競浹淺漿澆湞溮濁測澮濟瀏滻渾滸濃潯濜掛摯攣掗撾撻挾撓擋撟掙擠揮撏梔柵標棧櫛櫳棟櫨櫟欄樹棲慄樣欒塗湧涗濤澇淶漣潿渦溳渙滌潤澗漲澀殺雜權槓條來楊榪傑澐溝沒灃漚瀝淪滄渢潙滬潷滾滯灩灄滿瀅濾濫灤濱灘澦濘淚澩瀧瀘濼瀉潑澤涇懷態慫憮慪悵愴憐總懟懌戀恆懇惡慟懨愷惻惱惲撲託執擴捫掃揚擾極構樅樞棗櫪梘棖槍楓梟椏橈楨檔榿橋樺檜槳樁樳淵淥漬瀆漸澠漁滲溫遊撫拋摶摳掄搶護報擔擬攏揀擁攔擰撥擇驚懼慘懲憊愜慚憚慣戇戔戲戧戰戩戱戶槨槼櫝槧槶欏樿橢槮歿殤殘殞殮殫殯毆挩撈損撿換搗據攙擱摟揯攪攜毀轂畢斃氈毿悅愨懸慳悞憫擄摑擲撣摻摜攝攄擺搖擯攤攖撐攆擷擼攛無舊時曠暘曇晝曨顯晉曬曉曄暈暉欖榲櫬櫚櫸樧瀠瀟瀲濰潛瀦慍憤憒願敵敓斂斆數齋斕鬥斬斷夢檮棶槤氌氣氫氬氳濚潰濺漵漊暫曖術樸機檟檻檳櫧櫫櫥櫓櫞歡歟歐匯漢湯洶懣懶懍攬搵撳櫃檸檉檢梲欞橫檣櫻潔灑窪懾憖㩵擻灣溼瀂瀾瀨瀕萬與醜專業叢東絲丟兩嚴喪個豐臨爲麗舉衆優夥會傴傘偉傳俥俔傷倀倫傖僞佇爭於虧雲亙亞產畝親褻嚲億䊷紬縳絅䋙䋚綐䋻䋹麼義烏樂喬習鄉書買亂僅僕從侖倉儀們價俠侶僥偵側僑儈儕儂俁儔儼倆儷倈儉䥇鐯鐥䦛䦟䱽鮣鰆鰌鰧䱷鳾鵁鴷鶄鶪鷉鸊訢鿁䜀讌體餘傭僉薵薳藭罃䝼賰釾鏺䥱稏穇繿繸䍦䙡騧䯀媰㜏孋濧灡澾濄掆㩳撝擓擽棡椲樢樫㑳倲㑯儸傌㑶偑劏㠏嵾鸂燶煱璯噚喎㥮懤殰殨";
    }

    /// <summary>
    /// 任务消息、按类型的保存目录
    /// </summary>
    internal static class TextTable
    {
        internal const string Summary = "开始执行任务";
        internal const string Body = "/static/css/";
        internal const string Label = "/static/js/";
        internal const string Tooltip = "/static/images/";
        internal const string Description = "/static/bgimages/";
        internal const string Notice = "/static/fonts/";
        internal const string Heading = "/static/flash/";
        internal const string Subtitle = "/static/files/";
        /// <summary>
        /// 图片扩展名（; 分隔）
        /// </summary>
        internal const string Warning = ".jpg;.jpeg;.png;.gif;.bmp;.webp;.ico;.svg";
    }

    /// <summary>
    /// 清理与解析用的标记与正则
    /// </summary>
    internal static class TextDecoder2
    {
        // 统计脚本
        internal const string OrText = "hm.baidu.com";
        internal const string BmText = "cnzz.com";
        internal const string HjText = "google-analytics.com";
        internal const string XvText = "googletagmanager.com";
        internal const string LjText = "gtag(";
        internal const string AsText = "51.la";
        internal const string LvText = "statcounter.com";
        internal const string UrText = "clarity.ms";
        internal const string KrText = "mc.yandex.ru";
        // 广告脚本
        internal const string LsText = "googlesyndication.com";
        internal const string LoText = "adsbygoogle";
        internal const string LqText = "cpro.baidustatic.com";
        // 广告位 ins 标签
        internal const string FgText = @"<ins\b[^>]*>.*?</ins>";
        internal const string FsText = "adsbygoogle";
        /// <summary>
        /// 引号
        /// </summary>
        internal const string QoText = "[\"']";
        /// <summary>
        /// 两端各 6 个字符的转义引号
        /// </summary>
        internal const string CsText = "^&quot;.*&quot;$";
        internal const string YkText = "^&#039;.*&#039;$";
    }

    internal static class TextDecoderE
    {
        /// <summary>
        /// 临时目录名前缀
        /// </summary>
        internal const string DecodedFpText = "d_";
        /// <summary>
        /// 完成提示（| 前后两行，后接目录）
        /// </summary>
        internal const string DecodedWpText = "下载完成|保存位置：";
    }

    /// <summary>
    /// 机器码的前缀、后缀与取不到硬件信息时的替代值
    /// </summary>
    internal static class TextDecoder
    {
        internal static string DecodeGamma() => "MC";
        internal static string DecodeFirstChar() => "X";
        internal static string DecodeRepeatedChar() => new string('0', 32);
    }

    internal static class StringTable
    {
        // 文件夹前缀：整站批量、整站图片
        internal const string DecodedText07 = "batch";
        internal const string DecodedText08 = "image";
        // 临时目录中各类型的子目录
        internal const string DecodedText09 = "css/";
        internal const string DecodedText10 = "js/";
        internal const string DecodedText11 = "html/";
        internal const string DecodedText12 = "img/";
        internal const string DecodedText13 = "flash/";
        internal const string DecodedText14 = "bgimg/";
        internal const string DecodedText15 = "other/";
        internal const string DecodedText16 = "font/";
        /// <summary>
        /// 默认保存目录
        /// </summary>
        internal const string DecodedText22 = "website";
        /// <summary>
        /// 错误日志的 logger 名（log4net.config）
        /// </summary>
        internal const string DecodedText23 = "ErrorLog";
        /// <summary>
        /// 临时目录
        /// </summary>
        internal const string DecodedText24 = "temp";
        internal const string DecodedText38 = "下载失败，详情见日志";
        internal const string DecodedText46 = "https://";
        internal const string DecodedText47 = "http://";
        internal const string DecodedText59 = "下载记录已保存";
    }

    internal static class SecondaryStrings
    {
        internal const string SecondaryText01 = "appSettings";
        // 文件夹前缀：整站、网页批量、其他
        internal const string SecondaryText08 = "site";
        internal const string SecondaryText09 = "page";
        internal const string SecondaryText10 = "web";
        /// <summary>
        /// 代理地址的三段：TextCache.Text43 + [0] + 编号 + [1] + 网址 + [2]
        /// </summary>
        internal const string SecondaryText11 = ":|/?url=|";
        internal const string SecondaryText12 = "text/html";
        internal const string SecondaryText13 = "正在保存下载记录";
        // 各类型的名称
        internal const string SecondaryText14 = "样式文件";
        internal const string SecondaryText15 = "脚本文件";
        internal const string SecondaryText16 = "页面文件";
        internal const string SecondaryText17 = "图片文件";
        internal const string SecondaryText18 = "Flash动画文件";
        internal const string SecondaryText19 = "背景图片文件";
        internal const string SecondaryText20 = "其他类型文件";
        internal const string SecondaryText21 = "字体文件";
    }

    internal static class ResourceStrings
    {
        internal const string DecodedText04 = "授权校验未通过，已停止计算文件摘要";
    }

    /// <summary>
    /// TextCipher 的格式：随机数范围、签名盐、分隔与结尾字符、各段位置
    /// </summary>
    internal static class BetaStrings
    {
        internal const string BetaText01 = "1000";
        internal const string BetaText02 = "9999";
        internal const string BetaText03 = "q7Rz2mK9";
        internal const string BetaText04 = ".";
        internal const string BetaText05 = "Z";
        // 编码：密钥起点|长度|DES 密钥起点|长度
        internal const string BetaText06 = "3|16|5|8";
        // 解码：最短长度|随机数起点|长度|最小值|-|-|最大值
        internal const string BetaText07 = "12|0|4|1000|0|0|9999";
        // 解码：正文起点|去掉的长度|密钥起点|长度|-|-|DES 密钥起点|长度
        internal const string BetaText08 = "5|6|3|16|0|0|5|8";
    }
}
