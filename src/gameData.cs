using UnityEngine;

/// <summary>
/// The puzzles that letters reads. game: id, category, difficulty, the board's rows separated by
/// spaces (row "a" first), answer id, a column nothing reads, hint id. gameAnswer: id, then each
/// answer's start cell and end cell, in the order of the hints. hint: id, the hints separated by
/// '*', then "End" and the puzzle's title.
/// </summary>
public partial class gameData {
	public static string[,] game = new string[,] {
		{"1", "1", "1", "CATELWV NBDOJSX DVEEPLO OLEAIHF GIRORYL MWNINWO FTAOGPW", "1", "", "1"},
		{"2", "1", "2", "OMYEKNOMU IMLEMACLE UORRETTOR FUANSEIHP DSBSRARAE NEBCOREBE UOIWHBGJH TOTYCEIDS DMJRYZTAM", "2", "", "2"},
		{"3", "1", "3", "RNIHPLODTAW CEOORAGNAKK HHWNOLAFFUB ESAGILCUILD ELEMLUEJEPR TVEISFGRTEA AWRPFTRNHIP HODAHIETEVO GDRNUANRVPE BIKQLANJYPL GPSWPSYTACE", "3", "", "3"},
		{"4", "2", "1", "RJIVMHP EADSUAO JMEBLPK WRIPPPI UWMLFLW DATEIEI IMANGOF", "4", "", "4"},
		{"5", "2", "2", "GKPOLIVEH RLPIYMBPC WHAFLIAEN NYPIEGNAW ORAKMRACE LRYBOANHK EEABNPAFS MHTIOETPW GCAVAUGPP", "5", "", "5"},
		{"6", "2", "3", "RASPBERRYSY FKUMQUATURE CPINEAPPLET PBLUEBERRYU ENIREGNATAN AVOCADOVWPO GRCEEHCYLRC NIRADNAMJIO WYRREBNARCC BUCUAVACUOC NECTARINETR", "6", "", "6"},
		{"7", "3", "1", "JITEALH MAPINKN JICCYAN GREYRSD HDUDLOG IGLYVAN LBBBRED", "7", "", "7"},
		{"8", "3", "2", "LSFNEERGP HMSLSIUEV HAMBERSWB EGIEBORHR KCALBMIIO POBHIVVTW HRKEOLBEN AAPRGBAOM TLYSKSWCU", "8", "", "8"},
		{"9", "3", "3", "BJTURQUOISE UVVIOLETGRK NNJAIOTLTEM POASNFWTEDA USOHDSOGLNG RMRMIILFREE PIAAGLLCAVN LRNROVEHCAT ECGOFEYHSLA HWEOLRHTLSS NYCNNRLIFEG", "9", "", "9"},
		{"10", "4", "1", "EERTEMN EWONSAA VEIUDMS EYINYOT LEAFDOA WTRAINR LCNUSGV", "10", "", "10"},
		{"11", "4", "2", "IVSRPMGFD UAUELRSSN DLKVAWTBA TLOINDODL SENREBRUS EYYATYMOI RDESERTLO OFCAOCVCG FCHOMLOKF", "11", "", "11"},
		{"12", "4", "3", "CHOCANYONHO MOUFRAWVWDV LREJEGOMOHE LITRILBODTN AZHDCSNUAOI FOUAAAINERH RNNCLEATMNS EODUGWRAKAN TIEYFHOIHDU APRLCUDNDOS WGNINTHGILG", "12", "", "12"},
	};

	public static string[,] gameAnswer = new string[,] {
		{"1", "aaac caea bbee cffc ggdg bcec gegb dgbg"},
		{"2", "gece igeg ifef bbfb hidi bgbc chcd cchc ahac"},
		{"3", "dakh kaeg bjbc ahab ijcd jkdk cbih kcdj ckce keek iacg baha"},
		{"4", "eege edba ddaa deae cgfg fafd bfff gbgf"},
		{"5", "bggg ibdb dfhf cege hada bhfh igic adah bcgc"},
		{"6", "cbcj ejkj ikck dbdj aaai eiea fafg kaki gigd hhha bbbh ijib"},
		{"7", "gegg gcdc bcbf eged dadd acaf cdcg fgfd"},
		{"8", "ahad eeea chgh cigi egic deda cbcf ebib edih"},
		{"9", "ecjc daia igdg fdkd bcbh efjf ibcb ckik iici cehe acak ijbj"},
		{"10", "gegc cfff cgfg fcff bebb bbee adaa eaed"},
		{"11", "edad igec hhdh bgfg iada fiai gbgg abfb aefe"},
		{"12", "chjh bhhb hgbg dcjc hebe kjkb kaca abgb jkck gibi adai djjj"},
	};

	public static string[,] hint = new string[,] {
		{"1", "CAT*DOG*BEAR*LION*WOLF*DEER*GOAT*FOX*End*Animals"},
		{"2", "HORSE*TIGER*ZEBRA*MOUSE*SHEEP*CAMEL*OTTER*RABBIT*MONKEY*End*Animals"},
		{"3", "ELEPHANT*GIRAFFE*KANGAROO*DOLPHIN*PENGUIN*LEOPARD*HAMSTER*SQUIRREL*BUFFALO*PANTHER*GORILLA*CHEETAH*End*Animals"},
		{"4", "FIG*LIME*PEAR*PLUM*KIWI*DATE*APPLE*MANGO*End*Fruits"},
		{"5", "BANANA*CHERRY*GRAPE*LEMON*MELON*PEACH*GUAVA*OLIVE*PAPAYA*End*Fruits"},
		{"6", "PINEAPPLE*APRICOT*COCONUT*BLUEBERRY*RASPBERRY*TANGERINE*AVOCADO*NECTARINE*LYCHEE*MANDARIN*KUMQUAT*CRANBERRY*End*Fruits"},
		{"7", "RED*BLUE*PINK*GOLD*GREY*TEAL*CYAN*NAVY*End*Colours"},
		{"8", "GREEN*BLACK*WHITE*BROWN*IVORY*BEIGE*AMBER*CORAL*LILAC*End*Colours"},
		{"9", "ORANGE*PURPLE*YELLOW*MAROON*VIOLET*SILVER*CRIMSON*MAGENTA*SCARLET*INDIGO*TURQUOISE*LAVENDER*End*Colours"},
		{"10", "SUN*MOON*STAR*RAIN*SNOW*WIND*TREE*LEAF*End*Nature"},
		{"11", "RIVER*OCEAN*CLOUD*STORM*FOREST*ISLAND*DESERT*VALLEY*PLANET*End*Nature"},
		{"12", "MOUNTAIN*VOLCANO*RAINBOW*THUNDER*GLACIER*LIGHTNING*WATERFALL*HORIZON*SUNSHINE*MEADOW*CANYON*TORNADO*End*Nature"},
	};
}
