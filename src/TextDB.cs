/*
 * Supplies the game's display text in several languages through one static lookup. A static list
 * of entries is built when the type is initialized, and each entry pairs a TextType key with one
 * string per language field. getText scans that list from the start and returns the first entry
 * whose key matches, or null when none does. Callers then read the language field they need from
 * that entry, and fill in any {0}-style slots themselves. getText only reads the list, but the
 * entries are public, mutable objects handed out by reference, so a change made through one
 * returned entry is seen by every later lookup.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Everything reachable here is static or nested, so no instance is needed to get any text.
/// </summary>
public class TextDB
{
	/// <summary>
	/// Sets nothing, because the class keeps no per-instance data; getText and db are static, so an
	/// object built here gives no extra access to text.
	/// </summary>
	public TextDB ()
	{
	}

	/// <summary>
	/// Finds the entry for a message key by comparing each entry's type with the argument in list
	/// order and returning the first match, or null when no entry carries that key. The result is
	/// the same instance stored in db, not a copy. For example, getText(TextType.BACK).en gives
	/// "BACK", and any field a caller assigns on that object changes what every later caller reads.
	/// </summary>
	public static TextEntry getText(TextType type)
	{
		// Scans from index 0 on every call, with no cache or dictionary, so the cost grows with
		// the entry's position. PLAY is first and is found at i = 0, while NOTIFICATION_DAY_5 is
		// last and is found only after every other entry is checked. Only the first match is
		// returned, so a second entry with a key already used earlier could never be reached.
		// Otherwise the order of db has no effect on results, which is why it need not follow the
		// enum order.
		for(int i =0;i<db.Count;i++)
			if(type == db[i].type)
				return db[i];
		// Reached when the loop finds no match. In the list as written this happens for MAX and
		// NOTIFICATION_DAY_6, which have no entry, so reading a field straight off the result for
		// those keys throws a NullReferenceException.
		return null;
	}

	/// <summary>
	/// Holds one message in every supported language: a key plus one public string field per
	/// language. Fields left out of an entry's object initializer stay null, so having an entry
	/// does not mean every language string is non-null.
	/// </summary>
	public class TextEntry
	{
		/// <summary>
		/// The key that getText matches with ==. Each key appears on at most one entry in db, which
		/// keeps every entry reachable; an added entry reusing a key would be shadowed by the
		/// earlier one.
		/// </summary>
		public TextType type;
		/// <summary>
		/// The en and th fields are set on every entry in db, so they are the only two fields never
		/// null for a key that has an entry.
		/// </summary>
		public string en;
		public string th;
		/// <summary>
		/// The de, fr, it, es, ru and ja fields are set on most entries but stay null on the
		/// NOTIFICATION_DAY entries, which set only en and th.
		/// </summary>
		public string de;
		public string fr;
		public string it;
		public string es;
		public string ru;
		public string ja;
	}

	/// <summary>
	/// Keys for the message slots. Members take implicit int values counting up from 0 in
	/// declaration order, so inserting a member in the middle renumbers every member after it. That
	/// changes nothing for getText, which compares members rather than positions, but it matters
	/// wherever the numeric value is stored or cast. Not every member has an entry in db.
	/// </summary>
	public enum TextType
	{
		/// <summary>
		/// BGM_ON and BGM_OFF, like SOUND_ON and SOUND_OFF, are separate keys whose strings each
		/// hold the full label with its state after a colon. A toggle therefore shows one key or
		/// the other rather than joining a label to a state word.
		/// </summary>
		BGM_ON,
		BGM_OFF,
		SOUND_ON,
		SOUND_OFF,
		/// <summary>
		/// Its en and th strings end with a space and the other six do not, so text appended
		/// directly after it is separated by a space only in those two fields.
		/// </summary>
		SHOP_BONUS,
		HINTS,
		ROOM_CLEAN_NAME,
		ROOM_CLEAN_CAPTION,
		ROOM_CLEAN_MESSAGE,
		/// <summary>
		/// Its entry repeats the strings of MAP word for word in every field except ja, so the two
		/// keys look the same in seven of the eight fields.
		/// </summary>
		MENU_HEAD_PACK,
		MENU_HEAD_EPISODE,
		/// <summary>
		/// Shares its en, de, fr, it, es and ru strings with SELECT_LEVEL; only th and ja differ
		/// between the two keys.
		/// </summary>
		MENU_HEAD_LEVEL,
		PACK_EASY,
		PACK_MEDIUM,
		PACK_HARD,
		PACK_EXPERT,
		EPISODE,
		/// <summary>
		/// Its th and ja strings are identical to those of EPISODE, so only the other six fields
		/// tell the two keys apart.
		/// </summary>
		EPISODES,
		BUY_FAIL,
		BUY_SUCCESS,
		INVITE_TEXT,
		INVITE_TOPIC,
		INVITE_NAME,
		SHOP_UNINSTALL,
		LEVEL_LOCK,
		THANK_FOR_BUY,
		NO_WAY,
		NO_LOCK,
		NO_ZOOM,
		NO_RESET,
		/// <summary>
		/// Heads the five rule strings TUTO_RULE_0 to TUTO_RULE_4. Each rule is its own key, so
		/// adding a rule means adding both an enum member and a matching entry in db.
		/// </summary>
		TUTO_RULE_HEAD,
		TUTO_RULE_0,
		TUTO_RULE_1,
		/// <summary>
		/// Several of its strings start with \n, as do some strings of TUTO_RULE_4, TUTO_HINT_3 and
		/// TUTO_ZOOM_4. This pushes the text down one line in those fields only, so layouts differ
		/// by field.
		/// </summary>
		TUTO_RULE_2,
		TUTO_RULE_3,
		TUTO_RULE_4,
		TUTO_DRAW,
		TUTO_DEL,
		TUTO_RESET,
		TUTO_FIN,
		TUTO_CORNER,
		TUTO_STRAIT,
		TUTO_DOOR,
		TUTO_HINT_1,
		TUTO_HINT_2,
		TUTO_HINT_3,
		TUTO_HINT_4,
		TUTO_HINT_5,
		TUTO_TIP_1,
		TUTO_TIP_2,
		TUTO_TIP_3,
		TUTO_TIP_4,
		TUTO_TIP_5,
		/// <summary>
		/// Its en, th, es and ru strings contain \n\n, which leaves a blank line before the closing
		/// sentence; the de, fr, it and ja strings have no blank line.
		/// </summary>
		TUTO_TIP_6,
		GUEST_NAME,
		/// <summary>
		/// Every string starts with a space and none has a format slot, so the sentence is
		/// completed by placing other text directly in front of it.
		/// </summary>
		BEAT_FRIEND,
		BEAT_FRIEND_CAPTION,
		/// <summary>
		/// Has one slot, {0}; string.Format on the en string with 25 gives "Now having 25 stars.".
		/// </summary>
		BEAT_FRIEND_DES,
		PLAY,
		MAP,
		FB_CONNECT,
		FB_DISCONNECT,
		NOT_READY,
		SETTING,
		LANGUAGE,
		SHOP,
		ABOUT_US,
		BACK,
		RATE_US,
		MORE_GAME,
		LINE_MAZE_PAGE,
		TELL_A_FRIEND,
		SELECT_LEVEL,
		RESUME,
		CLOSE,
		FIRST_PLAY,
		BUY_NOW,
		LOCK_NOTE,
		TRY_NOW,
		CANT_BUY_NOTE,
		NOHINT_NOTE,
		NOT_BUY_YET,
		STAR_1_4,
		STAR_5,
		RATE_US_NOTE,
		SHARE,
		SHARE_NOTE,
		RESTORE,
		TUTO_ZOOM,
		TUTO_ZOOM_1,
		TUTO_ZOOM_2,
		TUTO_ZOOM_3,
		TUTO_ZOOM_4,
		REMOVE_ADS,
		/// <summary>
		/// Has no entry in db, so getText(TextType.MAX) returns null. It is not the last member:
		/// MAIN_MENU and the NOTIFICATION_DAY members come after it.
		/// </summary>
		MAX,
		MAIN_MENU,
		/// <summary>
		/// The NOTIFICATION_DAY entries set only en and th, so for these keys the other six fields
		/// of the returned entry are null.
		/// </summary>
		NOTIFICATION_DAY_1,
		NOTIFICATION_DAY_2,
		NOTIFICATION_DAY_3,
		NOTIFICATION_DAY_4,
		NOTIFICATION_DAY_5,
		/// <summary>
		/// No entry in db uses this key, so getText returns null for it, unlike the five members
		/// before it.
		/// </summary>
		NOTIFICATION_DAY_6,
	}

	/// <summary>
	/// The table that getText searches. It is a static field initializer, so the list and all its
	/// entries are created when the type is initialized, before getText first reads it, and the
	/// same objects serve every later lookup. Entries follow their own order, not the enum's. To
	/// add a message, add an enum member and one entry with that type here, and set every field
	/// callers read, since any field left unset stays null.
	/// </summary>
	static List<TextEntry> db = new List<TextEntry>()
	{
		new TextEntry()
		{
			// Each entry is an object initializer that sets the key first and then the language
			// strings. A \n inside a string is a line break within the message, so the same
			// message may break at different points in different fields.
			type = TextType.PLAY,
			en="PLAY",
			th="เล่น",
			de="PLAY",
			fr="JOUER",
			it="GIOCA",
			es="JUEGO",
			ru="ИГРЫ",
			ja="プレー",
		},
		new TextEntry()
		{
			type = TextType.FB_CONNECT,
			en="CONNECT",
			th="ล็อกอิน",
			de="CONNECT",
			fr="CONNECTER",
			it="CONNECT",
			es="CONNECT",
			ru="соединять",
			ja="コネクト",
		},
		new TextEntry()
		{
			type = TextType.FB_DISCONNECT,
			en="DISCONNECT",
			th="ล็อกเอาต์",
			de="DISCONNECT",
			fr="DISCONNECT",
			it="DISCONNECT",
			es="DESCONECTE",
			ru="РАЗЪЕДИНЕНИЕ",
			ja="ディスコネクト",

		},
		new TextEntry()
		{
			type = TextType.MAP,
			en="LEVEL PACK",
			th="เลือกระดับ",
			de="LEVEL PACK",
			fr="PACK DE NIVEAU",
			it="Level Pack",
			es="PAQUETE DE NIVEL",
			ru="Level Pack",
			ja="レベルパック",
		},
		new TextEntry()
		{
			type = TextType.SETTING,
			en="SETTING",
			th="ตั้งค่า",
			de="EINSTELLUNG",
			fr="CONFIGURATION",
			it="IMPOSTAZIONE",
			es="AJUSTE",
			ru="УСТАНОВКА",
			ja="セッティング",
		},
		new TextEntry()
		{
			type = TextType.NOT_READY,
			en="NOT READY",
			th="ไม่พร้อมใช้งาน",
			de="NICHT BEREIT",
			fr="PAS PRÊT",
			it="NON PRONTO",
			es="NO LISTO",
			ru="НЕ ГОТОВ",
			ja="準備ができていません",
		},
		new TextEntry()
		{
			type = TextType.GUEST_NAME,
			en="Guest",
			th="ขาจร",
			de="Gast",
			fr="invité",
			it="ospite",
			es="invitado",
			ru="гость",
			ja="ゲスト",
		},
		new TextEntry()
		{
			type = TextType.BGM_ON,
			en="MUSIC : ON",
			th="เพลง : เปิด",
			de="MUSIC: ON",
			fr="MUSIQUE: ON",
			it="MUSICA: ON",
			es="MÚSICA: EN",
			ru="МУЗЫКА: HA",
			ja="音楽 : オープン",
		},
		new TextEntry()
		{
			type = TextType.BGM_OFF,
			en="MUSIC : OFF",
			th="เพลง : ปิด",
			de="MUSIC: OFF",
			fr="MUSIQUE: OFF",
			it="MUSICA: OFF",
			es="MÚSICA: DE",
			ru="МУЗЫКА: OT",
			ja="音楽 : オフ",
		},
		new TextEntry()
		{
			type = TextType.SOUND_ON,
			en="SOUND : ON",
			th="เสียง : เปิด",
			de="SOUND: ON",
			fr="SOUND: ON",
			it="SOUND: ON",
			es="SONIDO: EN",
			ru="звук: на",
			ja="サウンド :  オープン",
		},
		new TextEntry()
		{
			type = TextType.SOUND_OFF,
			en="SOUND : OFF",
			th="เสียง : ปิด",
			de="SOUND: OFF",
			fr="SON: OFF",
			it="SOUND: OFF",
			es="SONIDO: DE",
			ru="звук: от",
			ja="サウンド  : オフ",
		},		
		new TextEntry()
		{
			type = TextType.SHOP,
			en="SHOP",
			th="ร้านค้า",
			de="SHOP",
			fr="BOUTIQUE",
			it="SHOP",
			es="TIENDA",
			ru="МАГАЗИН",
			ja="ショップ",
		},		
		new TextEntry()
		{
			type = TextType.RATE_US,
			en="RATE US",
			th="ให้คะแนน",
			de="Bewerten Sie uns",
			fr="TAUX US",
			it="RATE US",
			es="TASA DE EE.UU.",
			ru="RATE US",
			ja="レート 米国",
		},
		new TextEntry()
		{
			type = TextType.ABOUT_US,
			en="ABOUT US",
			th="เกี่ยวกับเรา",
			de="ÜBER UNS",
			fr="À PROPOS DE NOUS",
			it="CHI SIAMO",
			es="SOBRE NOSOTROS",
			ru="О НАС",
			ja="私たちに関しては",
		},
		new TextEntry()
		{
			type = TextType.BACK,
			en="BACK",
			th="ย้อนกลับ",
			de="ZURÜCK",
			fr="RETOUR",
			it="INDIETRO",
			es="VOLVER",
			ru="НАЗАД",
			ja="バック",
		},
		new TextEntry()
		{
			type = TextType.MORE_GAME,
			en="MORE GAME",
			th="เกมอื่นๆ",
			de="weitere Spiel",
			fr="PLUS JEU",
			it="PIÙ GAME",
			es="MÁS JUEGO",
			ru="Чем больше игры",
			ja="多くのゲーム",
		},
		new TextEntry()
		{
			type = TextType.LINE_MAZE_PAGE,
			en="LINE MAZE PAGE",
			th="แฟนเพจ LINE MAZE",
			de="LINE MAZE PAGE",
			fr="LINE MAZE PAGE",
			it="LINE MAZE PAGINA",
			es="LINE MAZE PÁGINA",
			ru="LINE MAZE СТРАНИЦА",
			ja="LINE MAZE ホームページ",
		},
		new TextEntry()
		{
			type = TextType.TELL_A_FRIEND,
			en="TELL A FRIEND",
			th="ชวรเพื่อน",
			de="WEITERSAGEN",
			fr="ENVOYER À UN AMI",
			it="DILLO A UN AMICO",
			es="ENVIAR A UN AMIGO",
			ru="РАССКАЗАТЬ ДРУГУ",
			ja="友達に教える",
		},
		new TextEntry()
		{
			type = TextType.LANGUAGE,
			en="LANGUAGE",
			th="ภาษา",
			de="SPRACHE",
			fr="LANGUE",
			it="LINGUA",
			es="IDIOMA",
			ru="ЯЗЫК",
			ja="言語",
		},
		new TextEntry()
		{
			type = TextType.SHOP_UNINSTALL,
			en="ALL HINTS WILL BE LOST ON UNINSTALL!",
			th="ตัวช่วยทั้งหมดจะหายไปเมื่อลบเกม!!",
			de="ALLE TIPPS auf UNINSTALL gelöscht!",
			fr="TOUS CONSEILS sera perdu sur les UNINSTALL!",
			it="Tutti i suggerimenti ANDRANNO PERSI la disinstallazione!",
			es="TODOS LOS CONSEJOS SE PIERDAN EN UNINSTALL!",
			ru="ВСЕ СОВЕТЫ будут потеряны на УДАЛЕНИЕ!",
			ja="すべてのヒント アンインストール時に失われます！",
		},
		new TextEntry()
		{
			type = TextType.HINTS,
			en="HINTS",
			th="ตัวช่วย",
			de="TIPPS",
			fr="CONSEILS",
			it="SUGGERIMENTI",
			es="CONSEJOS",
			ru="СОВЕТЫ",
			ja="ヒント",
		},
		new TextEntry()
		{
			type = TextType.SHOP_BONUS,
			en="Save ",
			th="ประหยัด ",
			de="Speichern",
			fr="Enregistrer",
			it="Salva",
			es="Guardar",
			ru="Сохранить",
			ja="保存",
		},
		new TextEntry()
		{
			type = TextType.CLOSE,
			en="CLOSE",
			th="ปิด",
			de="SCHLIESSEN",
			fr="FERMER",
			it="CHIUDI",
			es="CERRAR",
			ru="ЗАКРЫТЬ",
			ja="閉まる",
		},
		new TextEntry()
		{
			type = TextType.BUY_SUCCESS,
			en="YOUR ORDER\nHAS BEEN DONE.",
			th="ซื้อสำเร็จแล้ว",
			de="IHRE BESTELLUNG\nDurchgeführt wurde",
			fr="VOTRE COMMANDE\nA ÉTÉ FAIT.",
			it="L'ORDINE\nè stato fatto.",
			es="SU PEDIDO\nSe ha hecho.",
			ru="ВАШ ЗАКАЗ\nБыло сделано.",
			ja="ご注文\n行われてきた。",
		},
		new TextEntry()
		{
			type = TextType.BUY_FAIL,
			en="THE ORDER CANNOT\nBE DONE. TRY AGAIN?",
			th="การซื้อไม่สำเร็จ\nกรุณาลองอีกครั้ง?",
			de="Der Auftrag nicht\nGETAN WERDEN. VERSUCHEN SIE ES ERNEUT?",
			fr="L'ordre ne peut\nfaire. ESSAYER À NOUVEAU?",
			it="L'ordine non può\nessere fatto. RIPROVA?",
			es="La Orden no puede\nHACER. INTÉNTALO DE NUEVO?",
			ru="Порядок не может\nБыть сделано. ПОПРОБУЙТЕ ЕЩЕ РАЗ?",
			ja="失敗した購入\n行われる。再試行する？",
		},
		new TextEntry()
		{
			type = TextType.MENU_HEAD_PACK,
			en="LEVEL PACK",
			th="เลือกระดับ",
			de="LEVEL PACK",
			fr="PACK DE NIVEAU",
			it="Level Pack",
			es="PAQUETE DE NIVEL",
			ru="Level Pack",
			ja="レベルを選択",
		},
		new TextEntry()
		{
			type = TextType.PACK_EASY,
			en="EASY",
			th="ง่าย",
			de="EASY",
			fr="FACILE",
			it="EASY",
			es="FÁCIL",
			ru="ЛЕГКО",
			ja="容易",
		},
		new TextEntry()
		{
			type = TextType.EPISODES,
			en="EPISODES",
			th="ชุด",
			de="EPISODEN",
			fr="ÉPISODES",
			it="EPISODI",
			es="EPISODIOS",
			ru="Эпизоды",
			ja="エピソード",
		},
		new TextEntry()
		{
			type = TextType.PACK_MEDIUM,
			en="MEDIUM",
			th="ปานกลาง",
			de="MEDIUM",
			fr="MOYEN",
			it="MEDIUM",
			es="MEDIO",
			ru="средний",
			ja="ミディアム",
		},
		new TextEntry()
		{
			type = TextType.PACK_HARD,
			en="HARD",
			th="ยาก",
			de="HARD",
			fr="DUR",
			it="DURO",
			es="DURO",
			ru="ЖЕСТКИЙ",
			ja="ハード",
		},
		new TextEntry()
		{
			type = TextType.MENU_HEAD_EPISODE,
			en="SELECT EPISODE",
			th="เลือกชุด",
			de="SELECT EPISODE",
			fr="EPISODE SELECT",
			it="SELEZIONA EPISODIO",
			es="EPISODIO SELECT",
			ru="ВЫБОР ЭПИЗОД",
			ja="ピック",
		},
		new TextEntry()
		{
			type = TextType.MENU_HEAD_LEVEL,
			en="SELECT LEVEL",
			th="เลือกด่าน",
			de="SELECT LEVEL",
			fr="NIVEAU SELECT",
			it="SELEZIONA LIVELLO",
			es="NIVEL SELECT",
			ru="Выберите уровень",
			ja="オプション",
		},
		new TextEntry()
		{
			type = TextType.LEVEL_LOCK,
			en="LEVEL IS LOCKED!!",
			th="ด่านถูกปิดอยู่!!",
			de="LEVEL IST GESPERRT !!",
			fr="NIVEAU EST BLOQUÉ !!",
			it="LIVELLO BLOCCATA !!",
			es="NIVEL ESTÁ BLOQUEADA !!",
			ru="Уровень LOCKED !!",
			ja="ダンはオフだった!!",
		},
		new TextEntry()
		{
			type = TextType.SELECT_LEVEL,
			en="SELECT LEVEL",
			th="ไปหน้าเลือกด่าน",
			de="SELECT LEVEL",
			fr="NIVEAU SELECT",
			it="SELEZIONA LIVELLO",
			es="NIVEL SELECT",
			ru="Выберите уровень",
			ja="次のオプション",
		},
		new TextEntry()
		{
			type = TextType.RESUME,
			en="RESUME",
			th="เล่นต่อ",
			de="FORTSETZEN",
			fr="REPRENDRE",
			it="RIPRENDERE",
			es="REANUDAR",
			ru="возобновлять",
			ja="再開する",
		},
		new TextEntry()
		{
			type = TextType.LOCK_NOTE,
			en="Lock, Best assistant to play\nkeep the comfirmed line\nfrom reset.(One time buying)",
			th="ล็อค ช่วยให้เส้นที่คุณล็อคไว้\nไม่โดนลบจากการกดรีเซ็ต\nหรือลากทับ(ซื้อครั้งเดียว/ถาวร)",
			de="Lock, beste Assistentin\nspielen halten Sie die\ncomfirmed Linie\nvon Reset. (Einmal kaufen)",
			fr="Lock, meilleur assistant à\njouer garder le comfirmed\nligne de réinitialisation.\n(Une fois l'achat)",
			it="Lock, migliore assistente di\ngiocare mantenere la\ncomfirmed linea da reset.\n(Una volta acquisto)",
			es="Lock, mejor asistente para\njugar mantener la\nlínea comfirmed de reset.\n(Una compra tiempo)",
			ru="Lock, лучшим помощником,\nчтобы играть держать\ncomfirmed линии от сброса.\n(Один раз покупка)",
			ja="ロックは、あなたがそれをロックすることができます。\nプレスリセットから削除できません。\nまたは（いずれかを購入する/固定）の上にドラッグします。",
		},
		new TextEntry()
		{
			type = TextType.BUY_NOW,
			en="BUY NOW",
			th="ซื้อเลย",
			de="JETZT KAUFEN",
			fr="ACHETER",
			it="ACQUISTA ORA",
			es="COMPRAR",
			ru="КУПИТЬ СЕЙЧАС",
			ja="今すぐ購入",
		},
		new TextEntry()
		{
			type = TextType.THANK_FOR_BUY,
			en="THANK YOU!\nFOR BUYING.",
			th="ขอบคุณที่ใช้บริการ!",
			de="DANKE!\nFür den Kauf.",
			fr="MERCI!\nPour acheter.",
			it="GRAZIE!\nper l'acquisto.",
			es="GRACIAS!\nPARA COMPRAR.",
			ru="СПАСИБО!\nПри покупке.",
			ja="ありがとう！\n購入するため。",
		},
		new TextEntry()
		{
			type = TextType.CANT_BUY_NOTE,
			en="Transaction cannot be done.\nPlease try again later.",
			th="ไม่สามารถซื้อได้ในขณะนี้\nกรุณาลองใหม่อีกครั้ง",
			de="Transaktion nicht durchgeführt werden.\nBitte versuchen Sie es später noch einmal.",
			fr="Transaction ne peut pas être fait.\nSe il vous plaît réessayer plus tard.",
			it="Operazione non può essere fatto.\nRiprova più tardi.",
			es="La transacción no se puede hacer.\nPlease try again later.",
			ru="Сделка не может быть сделано.\nПожалуйста, повторите попытку позже.",
			ja="取引を行うことができません。\n後ほどおかけ直しください。",
		},
		new TextEntry()
		{
			type = TextType.NOHINT_NOTE,
			en="You do not have enough hint.",
			th="ตัวช่วยของคุณมีไม่เพียงพอ",
			de="Sie haben nicht genug\nHinweis.",
			fr="Vous ne avez pas assez\nsoupçon.",
			it="Non hai abbastanza\nsuggerimento.",
			es="Usted no tiene suficiente\nindicio.",
			ru="Вы не хватает намек.",
			ja="あなたは十分な\nヒントを持っていない。",
		},
		new TextEntry()
		{
			type = TextType.NOT_BUY_YET,
			en="You still have not buy this item.\nDo you want to by now?",
			th="คุณยังไม่ได้ซื้อไอเทมนี้\nจะซื้อเลยไหม",
			de="Sie haben noch nicht kaufen diesen Artikel.\nWollen Sie nun suchen?",
			fr="Vous ne avez toujours pas acheter ce produit.\nVoulez-vous maintenant?",
			it="Non hai ancora acquistare questo oggetto.\nVuoi ormai?",
			es="You still have not buy this item.\n¿Quieres por ahora?",
			ru="Вы до сих пор не купите этот деталь.\nВы хотите покупать сейчас?",
			ja="あなたはまだこのアイテムを購入していない。\nあなたは今ではしますか？",
		},
		new TextEntry()
		{
			type = TextType.RATE_US_NOTE,
			en="What will you rate us.",
			th="คุณจะให้คะแนนเราเท่าไหร่",
			de="Was werden Sie uns\nbewerten.",
			fr="Que ferez-vous\nnous évaluer.",
			it="Che cosa si vota noi.",
			es="¿Qué hará usted nos\nclasifican.",
			ru="Что вы оценили нас.",
			ja="あなたは私たち\nを評価します。",
		},
		new TextEntry()
		{
			type = TextType.STAR_1_4,
			en="1-4 STARS",
			th="1-4 ดาว",
			de="1-4 STARS",
			fr="1-4 STARS",
			it="1-4 STARS",
			es="1-4 ESTRELLAS",
			ru="1-4 STARS",
			ja="1-4 STARS",
		},

		new TextEntry()
		{
			type = TextType.SHARE_NOTE,
			en="Puzzle cleared! Tell your\nfriends how good you are.",
			th="จบชุดแล้ว! บอกเพื่อนของ\nคุณสิว่าคุณเก่งแค่ไหน!!",
			de="Puzzle gelöscht! Informieren\nSie Ihren Freunde wissen,\nwie gut Sie sind.",
			fr="Puzzle effacé! Dites à vos\namis comment\nvous êtes bon.",
			it="Puzzle eliminato! Dì ai tuoi\namici quanto sei bravo.",
			es="Puzzle haga efectivo!\nDígale a su amigos\nlo bueno que eres.",
			ru="Головоломки очищается!\nРасскажите своим\nдрузья, как вы хороши.",
			ja="パズルはクリア！あなたに\n伝える 友人どのよう\nに良いあなたがいる。",
		},
		new TextEntry()
		{
			type = TextType.SHARE,
			en="SHARE",
			th="แชร์",
			de="SHARE",
			fr="PART",
			it="SHARE",
			es="CUOTA",
			ru="ДОЛЯ",
			ja="シェア",
		},
		new TextEntry()
		{
			type = TextType.RESTORE,
			en="RESTORE",
			th="คืนค่า",
			de="RESTORE",
			fr="RESTORE",
			it="RESTORE",
			es="RESTORE",
			ru="ВОССТАНОВЛЕНИЕ",
			ja="復元する",
		},
		new TextEntry()
		{
			type = TextType.TRY_NOW,
			en="TRY NOW",
			th="ลองอีกครั้ง",
			de="Versuchen Sie nun,",
			fr="Essayez maintenant",
			it="PROVA ORA",
			es="TRY NOW",
			ru="Попробовать",
			ja="今すぐトライ",
		},
		new TextEntry()
		{
			type = TextType.NO_WAY,
			en="YOU KNOW ALL\nTHE WAY ALREADY.",
			th="คุณรู้เส้นทางทั้งหมดแล้ว",
			de="Sie alle wissen\nÜbrigens schon.",
			fr="Vous connaissez tous les WAY DÉJÀ\n.",
			it="Sai tutto\nmodo già.",
			es="USTED SABE TODO\nEL CAMINO YA.",
			ru="Вы знаете все\nПУТЬ УЖЕ.",
			ja="あなたはすべて知って\nすでに進行。",
		},
		new TextEntry()
		{
			type = TextType.NO_LOCK,
			en="NO NEED TO LOCK",
			th="ไม่จำเป็นต้องล็อค",
			de="BRAUCHT LOCK",
			fr="PAS BESOIN POUR BLOQUER",
			it="Necessario bloccare",
			es="NO HAY NECESIDAD DE BLOQUEO",
			ru="Нет необходимости блокировки",
			ja="ロックする必要はありません",
		},
		new TextEntry()
		{
			type = TextType.NO_ZOOM,
			en="NO NEED TO\nRESET ZOOM",
			th="ไม่จำเป็นต้องรีเช็ตซูม",
			de="BRAUCHT\nZoom zurücksetzen",
			fr="PAS BESOIN DE\nRAZ ZOOM",
			it="NON OCCORRE\nRESET ZOOM",
			es="NO ES NECESARIO\nRestaurar Zoom",
			ru="Нет необходимости\nСБРОС ZOOM",
			ja="ズームをリセットす\nる必要はありません。",
		},
		new TextEntry()
		{
			type = TextType.NO_RESET,
			en="NO NEED TO RESET",
			th="ไม่จำเป็นต้องรีเซ็ต",
			de="BRAUCHT RESET",
			fr="NO devez réinitialiser",
			it="Necessario ripristinare",
			es="NO HAY NECESIDAD\nDE REAJUSTE",
			ru="Нет необходимости СБРОС",
			ja="リセットする必要はありません",
		},
		new TextEntry()
		{
			type = TextType.TUTO_RULE_HEAD,
			en="HOW TO PLAY?",
			th="วิธีการเล่น",
			de="So wird gespielt?",
			fr="COMMENT JOUER?",
			it="COME SI GIOCA?",
			es="CÓMO JUGAR?",
			ru="Как играть?",
			ja="どのように再生するには？",
		},
		new TextEntry()
		{
			type = TextType.TUTO_RULE_0,
			en="Your mission is to find one correct path\nfrom one gate to another\nby following the rules below.",
			th="คุณต้องหาเส้นทางที่ถูกต้อง\nจากประตูหนึ่งไปอีกประตู\nโดยมีเงื่อนไขดังนี้",
			de="Ihre Mission ist es eine richtige\nWeg zu finden von einem Tor zum\nanderen zu nach\nfolgenden Regeln vor.",
			fr="Votre mission est de trouver un chemin\ncorrect d'une porte à une autre\nen suivant les règles ci-dessous.",
			it="La vostra missione è di trovare un percorso\ncorretto da una porta ad un altro\nseguendo le regole qui sotto.",
			es="Su misión es encontrar un camino\ncorrecto de una puerta a otra\nsiguiendo las reglas a continuación.",
			ru="Ваша миссия состоит, чтобы найти один\nправильный путь от одних ворот к\nдругим следуя правилам ниже.",
			ja="あなたの使命は、1正しいパスを見つ\nけるこ とです 別のゲートから\n以下のルールに従うことによって。",
		},

		new TextEntry()
		{
			type = TextType.TUTO_RULE_1,
			en="You can't visit a tile twice.",
			th="แต่ละช่องในกระดานผ่านได้ครั้งเดียว",
			de="Sie können eine Kachel nicht\nzweimal besuchen.",
			fr="Vous ne pouvez pas visiter\ndeux fois par tuile.",
			it="Non si può visitare una\ntessera due volte.",
			es="No se puede visitar una\nbaldosa dos veces.",
			ru="Вы не можете посетить плитку\nв два раза.",
			ja="あなたが二回タイルを訪問する\nことはできません。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_RULE_2,
			en="You must visit all tiles.",
			th="ต้องผ่านทุกช่องในกระดาน",
			de="\nSie müssen alle Fliesen\nzu besuchen.",
			fr="Vous devez visiter toutes les\ntuiles.",
			it="È necessario visitare\ntutte le tessere.",
			es="\nUsted debe visitar todas\nlas fichas.",
			ru="Вы должны посетить все плитки",
			ja="\nあなたは、すべてのタイルを\n訪問 しなければならない。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_RULE_3,
			en="The entrance and exit can't be\nthe same gate.",
			th="ประตูทางเข้าและออกต้องเป็น\nคนละประตูกัน",
			de="Der Ein- und Ausgang kann\nnicht sein, das gleiche Tor.",
			fr="L'entrée et la sortie ne\npeuvent pas être la\nmême porte.",
			it="L'ingresso e l'uscita non può\nessere lo stesso cancello.",
			es="La entrada y salida no pueden\nser la misma puerta.",
			ru="Вход и выход не может быть\nже ворота.",
			ja="入口と出口をすることはできま\nせん 同じゲート。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_RULE_4,
			en="There is only one correct path.",
			th="แต่ละกระดานมีทางที่ถูกทางเดียว",
			de="\nEs gibt nur einen richtigen\nWeg.",
			fr="Il ya un seul chemin correct.",
			it="C'è solo un percorso corretto.",
			es="Sólo hay un camino correcto.",
			ru="\nСуществует только один\nправильный путь.",
			ja="唯一の正しいパスがあります。",
		},


		new TextEntry()
		{
			type = TextType.TUTO_DRAW,
			en="Draw the line with\nyour finger as shown",
			th="ใช้นิ้วลากเส้นตามภาพ",
			de="Zeichnen Sie die Linie mit\nFinger, wie gezeigt",
			fr="Dessiner la ligne\nvotre doigt comme indiqué",
			it="Disegnare la linea con\nil dito come mostrato",
			es="Dibuje la línea con\nel dedo como se muestra",
			ru="Нарисуйте линию с\nВаш палец, как показано",
			ja="と線を引く\nあなたの指がとして示す",
		},
		new TextEntry()
		{
			type = TextType.TUTO_DEL,
			en="Draw over the same line to erase.",
			th="ลากทับเส้นเดิมเพื่อลบ",
			de="Zeichnen Sie auf der gleichen\nLinie zu löschen.",
			fr="Dessinez sur la même ligne à effacer.",
			it="Disegnare sulla stessa\nlinea per cancellare.",
			es="Dibuja sobre la misma\nlínea de borrar.",
			ru="Нарисуйте по той же линии,\nчтобы стереть.",
			ja="消去するために同じライン\nの上に描画します。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_RESET,
			en="Press this button to reset.",
			th="กดปุ่มนี้เพื่อรีเซ็ต",
			de="Drücken Sie diese Taste, um\nzurückzusetzen.",
			fr="Appuyez sur ce bouton pour réinitialiser.",
			it="Premere il pulsante per resettare.",
			es="Pulse este botón para reiniciar.",
			ru="Нажмите эту кнопку для сброса.",
			ja="このボタンをリセットす\nるために押します。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_FIN,
			en="Finish this level",
			th="เล่นต่อให้จบ",
			de="Beenden Sie dieses Niveau",
			fr="Terminez ce niveau",
			it="Termina questo livello",
			es="Terminar este nivel",
			ru="Завершите этот уровень",
			ja="このレベルを終了",
		},
		new TextEntry()
		{
			type = TextType.TUTO_CORNER,
			en="Draw the corners first because\nthere is only one way through.",
			th="ลากมุมก่อนเพราะมุมมีทางผ่าน\nแค่ทางเดียวเท่านั้น",
			de="Zeichnen Sie die Ecken zuerst da\nes gibt nur einen Weg durch.",
			fr="Dessiner les coins d'abord parce\nque il ya un seul chemin à travers.",
			it="Disegnare gli angoli in primo luogo\nperché c'è un solo modo attravers",
			es="Dibuja las esquinas primero\nporque sólo hay un\ncamino a través.",
			ru="Нарисуйте углы первых, потому что\nесть только один путь до конца.",
			ja="最初の理由角の描画\nスルー唯一の方法がある。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_STRAIT,
			en="Draw the straight lines first\nbecause there is only\none way through.",
			th="ลากผ่านทางแคบก่อนเพราะ\nทางแคบมีทางผ่านแค่ทางเดียวเท่านั้น",
			de="Zeichnen Sie die geraden\nLinien zuerst\nda nur\neinen Weg durch.",
			fr="Tracer les lignes droites première\nparce qu'il ya seulement\naucun chemin à travers.",
			it="Disegnare le linee rette prima\nperché c'è solo\nun modo attraverso.",
			es="Dibuje las líneas rectas primero\nporque sólo hay\nun camino a través.",
			ru="Нарисуйте прямые линии в первую\nочередь потому\nчто есть только\nодин путь до конца.",
			ja="最初の直線を引く\n道を通じてのみ\n何も存在しないため。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_DOOR,
			en="This room has only 2 gates,\none to enter and one to exit.\nDraw it.",
			th="ห้องนี้มีแค่ 2 ประตูเท่านั้น\nประตูนึงเข้าและประตูนึงออก ลากเลย",
			de="Das Zimmer verfügt über nur 2\nTore, niemand zu betreten\nund zu einem zu verlassen.\nZeichnen Sie es.",
			fr="Cette chambre ne dispose que de\ndeux portes, une d'entrer\net de sortir une. dessiner.",
			it="Questa camera ha solo 2 porte,\nuno di entrare e una per uscire.\nDraw esso.",
			es="Esta habitación sólo tiene\n2 puertas, uno para entrar y otro\npara salir. Dibujarlo.",
			ru="В этом номере есть только 2 ворот,\nодин для ввода и один для выхода.\nНарисуйте его.",
			ja="この部屋はわずか2門があり、\n1入力すると1が終了します。\nDrawそれ。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_HINT_1,
			en="Hey! I got a hint for you.\nStart with drawing the corners.",
			th="สวัสดี เรามีตัวช่วยมาให้คุณ\nก่อนอื่นลากมุมก่อน",
			de="Hey! Ich bekam einen Tipp\nfür Sie. Beginnen Sie mit\nder Erstellung der Ecken.",
			fr="Hey! Je ai un conseil pour vous.\nCommencez par\ndessiner les coins.",
			it="Hey! Ho un suggerimento per voi.\nInizia con il disegno degli angoli.",
			es="Hey! Tengo una sugerencia\npara usted. Comience con la\nelaboración de las esquinas.",
			ru="Эй! Я получил намек для вас.\nНачните с рисования углы.",
			ja="ヘイ！私はあなたのためにヒン\nトを得た。 コーナーを\n描画して起動します。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_HINT_2,
			en="Now draw a wrong line.",
			th="คราวนี้ลองลากเส้นที่ผิดดู",
			de="Nun ziehen Sie eine falsche Zeile.",
			fr="Maintenant dessiner une\nmauvaise ligne.",
			it="Ora disegnare una linea sbagliata.",
			es="Ahora dibuja una\nlínea equivocada.",
			ru="Теперь нарисуйте неправильную\nлинию.",
			ja="今間違った線を引く。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_HINT_3,
			en="Click the hint button\nit will tell you what you did wrong.\nAnd show you the correct path",
			th="กดปุ่มตัวช่วย\nมันจะบอกว่าคุณผิดตรงไหน\nและบอกทางที่ถูกให้",
			de="Klicken Sie auf das Fragezeichen\nes wird Ihnen sagen, was Sie falsch\ngemacht haben.\nUnd zeigen Sie den richtigen Pfad",
			fr="Cliquez sur le bouton indice\nil vous dira ce que vous avez eu tort.\nEt vous montrer le bon chemin",
			it="Click the hint button       \n it will tell you what you did wrong.\n        And show you the correct path",
			es="Haga clic en el botón de pista\nque le dirá lo que hizo mal.\nY le mostrará el camino correcto",
			ru="\nНажмите кнопку подсказки,\nон скажет вам, что вы сделали\nнеправильно И показать\nвам правильный путь",
			ja="ヒントボタンをクリックします\nそれはあなたが間違って何をした\nかを教えてくれます。\nそして、あなたに正しいパスを表示",
		},
		new TextEntry()
		{
			type = TextType.TUTO_HINT_4,
			en="Now you see what your wrong\ndraw a wrong line again to erase.",
			th="คุณเห็นแล้วว่าคุณผิดตรงไหน\nลากเส้นทับเส้นผิดเพื่อลบ",
			de="Jetzt können Sie sehen, was Ihr\nfalsch zeichnen Sie eine\nfalsche Zeile wieder zu löschen.",
			fr="Maintenant, vous voyez ce que\nvotre mauvaise attirer de nouveau\nune mauvaise ligne à effacer.",
			it="Ora si vede che cosa il vostro sbagliato\n\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 ridisegnare una linea sbagliata\nper cancellare.",
			es="Ahora usted ve lo que su mal dibujar\nuna línea equivocada de\nnuevo para borrar.",
			ru="Теперь вы видите, что ваш не так\nсделать неправильную линию,\nчтобы убрать.",
			ja="今、あなたは何を参照してくだ\nさいあなたの間違った 消去す\nるために再び間違った線を引く。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_HINT_5,
			en="In this level a hint is free.\nNormally you get free hints everytime\nyou collect 5 stars or buy from shop.",
			th="ในด่านนี้ เราให้คุณใช้ตัวช่วยได้ฟรี\nปกติแล้วคุณจะได้ 1 ตัวช่วยทุกครั้ง\nที่คุณเก็บดาวได้ 5 ดาว หรือซื้อจากร้านค้า",
			de="In dieser Ebene ein Hinweis\nist kostenlos. Sie jedes Mal erhalten\nkostenlose Tipps Sie 5 Sternen\nsammeln oder kaufen von Shop.",
			fr="Dans ce niveau un soupçon est libre.\nNormalement, vous obtenez des\nconseils gratuits chaque fois vous\ncollectez 5 étoiles",
			it="In questo livello un suggerimento è\ngratuito. Normalmente si ottiene\nsuggerimenti gratuiti ogni si raccolgono\n5 stelle o acquistare dal negozio.",
			es="En este nivel de una pista está libre.\nNormalmente te dan consejos gratis\ncada vezrecoja 5 estrellas\no comprar en la tienda.",
			ru="На этом уровне намек бесплатно.\nОбычно вы получите в бесплатных\nсоветов, каждый Вы собираете\n5 звезд или купить из магазина.",
			ja="このレベルでは、ヒントは無料です。\n通常は、毎回無料のヒントを得る\nあなたは5つ星を収集\nしたり、お店から購入する。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_TIP_1,
			en="First draw the corners.",
			th="ลากมุมก่อน",
			de="Zunächst ziehen Sie die Ecken.",
			fr="Première dessiner les coins.",
			it="Prima disegnare gli angoli.",
			es="Primero dibuja las esquinas.",
			ru="Первый розыгрыш углы.",
			ja="最初の角の描画。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_TIP_2,
			en="Now draw the straight lines.",
			th="คราวนี้ลากผ่านทางแคบ",
			de="Zeichnen Sie nun die geraden\nLinien.",
			fr="Maintenant tracer les\nlignes droites.",
			it="Ora disegnare le linee rette.",
			es="Ahora dibuja las líneas rectas.",
			ru="Теперь нарисуйте прямые.",
			ja="今直線を引く。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_TIP_3,
			en="You got one corner,\ndraw the other corners now.",
			th="คุณได้มุมอีกอัน ลากมันสิ",
			de="Du hast eine Ecke,\nziehen die anderen Ecken jetzt.",
			fr="Vous avez un coin, dessinez\nles autres coins maintenant.",
			it="Hai un angolo,\ndisegnare gli altri angoli ora.",
			es="¿Tienes una esquina,\ndibujar las otras esquinas ahora.",
			ru="Вы получили один угол,\nпривлечь другие углы сейчас.",
			ja="あなたは、1コーナーを得た\n現在、他の角の描画。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_TIP_4,
			en="Use the lock feature to lock\nthe lines you are sure of",
			th="ใช้ล็อคเพื่อล็อคเส้นที่คุณแน่ใจว่าถูกต้อง",
			de="Verwenden Sie die Sperrfunktion\nzu sperren, die Zeilen,\ndie Sie sicher sind",
			fr="Utilisez la fonction de verrouillage\npour verrouiller les lignes\nque vous êtes sûr de",
			it="Utilizzare la funzione di blocco per\nbloccare le linee si è sicuri di",
			es="Utilice la función de bloqueo\npara bloquear las líneas\nque están seguros de.",
			ru="Используйте функцию блокировки\nдля блокировки строки,\nкоторые вы уверены.",
			ja="ロックするロック機能を使用して、\n行は、あなたがの確信している。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_TIP_5,
			en="Whoops. I missed one.\nNow use the reset to delete\nall the non locked lines.",
			th="โอ๊ะโอ บอกผิดไปแหะ\nลองกดรีเซ็ตดูสิเส้นที่ล็อคไว้\nจะไม่หายไป",
			de="Whoops. Ich verpasste ein. Sie\nnun mit dem neu eingestellt alle\nnicht gesperrten Zeilen zu löschen",
			fr="Maintenant, utilisez la remise\nà supprimer\ntoutes les lignes non verrouillées.",
			it="Ops. Ho perso uno.\nOra usare il reset per eliminare\ntutte le linee non protetti.",
			es="Ahora usa el reset para borrar\ntodas las líneas no bloqueadas.",
			ru="К сожалению. Я пропустил один.\nТеперь с помощью сброса удалить\nвсе не закрытые линии.",
			ja="おっと。私は1つを逃した。\n今すぐ削除するためにリセットを\n使用 すべての非ロックされた行。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_TIP_6,
			en="Use the lock again to unlock lines.\nThe lock is a powerful tool\nsolving hard levels and saving time.\nThe lock is a one time purchase.\n\nFinish the level.",
			th="กดปุ่มล็อคอีกครั้งเพื่อปลดล็อคเส้นที่ล็อคอยู่\nล็อคเป็นตัวช่วยที่ทำให้คุณสามารถ\nผ่านด่านที่ยากได้ง่ายขึ้นและช่วยประหยัดเวลา\nล็อคเป็นของที่ซื้อครั้งเดียวใช้ได้ตลอด\n\nเล่นต่อให้จบ",
			de="Verwenden Sie die Sperre wieder auf Linien\nzu entsperren. Das Schloss ist\neine einmalige Anschaffung.\nBeenden Sie die Ebene",
			fr="Utilisez à nouveau la serrure pour\ndéverrouiller lignes.\nLa serrure est un achat ponctuel.\nfinir le niveau.",
			it="Utilizzare nuovamente il blocco\nper sbloccare le linee.\nLa serratura è un acquisto una volta.\nfinire il livello.",
			es="Utilice el bloqueo\nde nuevo para desbloquear líneas\nEl bloqueo es una compra de una sola vez\n\nTerminar el nivel",
			ru="Используйте блокировку еще раз,\nчтобы разблокировать линии.\nЗамок один раз покупка\n\nЗакончить уровень",
			ja="行のロックを解除するために、\nもう一度ロックを使用してください\nロックは1時間購入です。\nレベルを終了",
		},
		new TextEntry()
		{
			type = TextType.ROOM_CLEAN_NAME,
			en="Mission accomplished!!!",
			th="ภารกิจสำเร็จแล้ว",
			de="Mission erfüllt !!!",
			fr="Mission accomplie !!!",
			it="Missione compiuta !!!",
			es="Misión cumplida !!!",
			ru="Миссия выполнена !!!",
			ja="ミッションが達成!!!",
		},
		new TextEntry()
		{
			type = TextType.ROOM_CLEAN_CAPTION,
			en="I challenge you to solving this puzzle",
			th="ฉันขอท้าคุณ แน่จริงผ่านด่านนี้ให้ได้สิ",
			de="Ich fordere Sie auf die Lösung dieses Puzzle",
			fr="Je vous mets au défi de résoudre ce puzzle",
			it="Vi sfido a risolvere questo puzzle",
			es="Te reto a resolver este rompecabezas",
			ru="Я призываю вас к решению этой головоломки",
			ja="私はこのパズルを解くにあなたに挑戦",
		},
		new TextEntry()
		{
			type = TextType.ROOM_CLEAN_MESSAGE,
			en="I got {0} stars from level {1}. Now I have {2} stars!",
			th="ฉันได้ {0} ดาว จากด่าน {1} ตอนนี้ฉันมี {2} ดาวแล้ว!",
			de="Ich habe {0} Sterne von Level {1}. Jetzt habe ich {2} Sternen!",
			fr="Je ai eu {0} étoiles de niveau {1}. Maintenant, je ai {2} étoiles!",
			it="Ho {0} stelle da livello {1}. Ora ho {2} Stelle!",
			es="Tengo {0} estrellas de nivel {1}. Ahora tengo {2} estrellas!",
			ru="Я получил {0} звезды из уровня {1}. Теперь у меня есть {2} звезд!",
			ja="私が得た{0}レベルから星{1}。今、私は{2}つ星を持っている！",
		},
		new TextEntry()
		{
			type = TextType.INVITE_TEXT,
			en="I'm playing new puzzle game now, Try it yourself\u00A0" + Const.WEB_URL + " #linemaze #selderio",
			th="ฉันกำลังเล่นเกมปริศนาเกมใหม่อยู่ ลองเล่นดูสิที่ "+Const.WEB_URL,
			de="Ich spiele jetzt neues Puzzle-Spiel, versuchen Sie es selbst "+Const.WEB_URL+" #linemaze #selderio",
			fr="Je joue nouveau jeu de puzzle Maintenant, essayez vous-même "+Const.WEB_URL+" #linemaze #selderio",
			it="Sto giocando nuovo gioco di puzzle ora, Provate voi stessi "+Const.WEB_URL+" #linemaze #selderio",
			es="Estoy jugando juego de puzzles ahora, Pruébelo usted mismo "+Const.WEB_URL+" #linemaze #selderio",
			ru="Я играю новую головоломку сейчас, Попробуйте сами "+Const.WEB_URL+" #linemaze #selderio",
			ja="私は今、新しいパズルゲームをプレイしています、それを自分で試してみ "+Const.WEB_URL+" #linemaze #selderio",

		},
		new TextEntry()
		{
			type = TextType.FIRST_PLAY,
			en="Do you want to login with facebook\nto keep your score and tell\nyour friends how good you are.",
			th="ล็อกอินด้วยเฟสบุ๊คเพื่อรักษาคะแนน\nของคุณและแสดงให้เพื่อนของคุณ\nเห็นว่าคุณเก่งแค่ไหน",
			de="Möchten Sie mit Facebook\nanmelden, um Ihre Gäste zu halten\nund sagen wollen Ihre Freunde\nwissen, wie gut Sie sind.",
			fr="Voulez-vous vous connecter avec\nfacebook de garder votre score et\ndire vos amis que vous êtes bon.",
			it="Vuoi accedere con facebook\nper mantenere il tuo punteggio e dire\ntuoi amici quanto sei bravo.",
			es="¿Quieres iniciar sesión en Facebook\npara mantener su puntaje y contar\nsus amigos lo bueno que son.",
			ru="Вы хотите, чтобы Войти с Facebook\nчтобы сохранить ваш счет и сказать\nваши друзья, как вы хороши.",
			ja="あなたは、Facebookを使ってログ\nインしますか あなたのスコアを維\n持し、伝えるために あなたの友人\nはどのように良いあなたがいる。",
		},
		new TextEntry()
		{
			type = TextType.PACK_EXPERT,
			en="EXPERT",
			th="ผู้เชี่ยวชาญ",
			de="EXPERT",
			fr="EXPERT",
			it="EXPERT",
			es="EXPERTO",
			ru="EXPERT",
			ja="専門家",
		},
		new TextEntry()
		{
			type = TextType.EPISODE,
			en="EPISODE",
			th="ชุด",
			de="EPISODE",
			fr="EPISODE",
			it="EPISODIO",
			es="EPISODIO",
			ru="ЭПИЗОД",
			ja="エピソード",
		},
		new TextEntry()
		{
			type = TextType.INVITE_TOPIC,
			en="I found new awesome puzzle game!!",
			th="ฉันเจอเกมปริศนาเกมใหม่",
			de="Ich fand neue tolle Puzzle-Spiel !!",
			fr="Je ai trouvé génial nouveau jeu de puzzle !!",
			it="Ho trovato nuovo gioco di puzzle fantastico !!",
			es="Me pareció impresionante nuevo juego de puzzle !!",
			ru="Я нашел новую удивительную игру головоломки !!",
			ja="私は新しい素晴らしいパズルゲームを見つけました！",
		},
		new TextEntry()
		{
			type = TextType.INVITE_NAME,
			en="Share",
			th="แชร์",
			de="Share",
			fr="part",
			it="quota",
			es="cuota",
			ru="доля",
			ja="シェア",
		},
		new TextEntry()
		{
			type = TextType.BEAT_FRIEND,
			en=" beats your score in Line Maze.",
			th=" คะแนนชนะคุณแล้วใน Line Maze",
			de=" schlägt Ihre Gäste in Line Maze.",
			fr=" bat votre score dans Line Maze.",
			it=" batte il tuo punteggio in Line Maze.",
			es=" supera su puntuación en Line Maze.",
			ru=" бьет ваш счет в Line Maze.",
			ja=" Line Mazeであなたのスコアを打つ。",
		},
		new TextEntry()
		{
			type = TextType.BEAT_FRIEND_CAPTION,
			en="try beat me back, if you can. ;)",
			th="ลองเอาชนะฉันให้ได้สิ ถ้าคุณแน่จริง ;)",
			de="versuchen schlug mich wieder, wenn du kannst. ;)",
			fr="essayer de me battre en arrière, si vous le pouvez. ;)",
			it="provare battere me indietro, se potete. ;)",
			es="intentar golpearme de nuevo, si se puede. ;)",
			ru="попробуйте побить меня, если сможешь. ;)",
			ja="できれば、私を撃退してみてください。 ;）",
		},
		new TextEntry()
		{
			type = TextType.BEAT_FRIEND_DES,
			en="Now having {0} stars.",
			th="ตอนนี้มี {0} ดาวแล้วนะ",
			de="Jetzt mit {0} Sterne.",
			fr="Maintenant ayant {0} étoiles.",
			it="Ora avendo {0} stelle.",
			es="Ahora que tiene {0} estrellas.",
			ru="Теперь, имея {0} звезд.",
			ja="今、{0}つ星を持つ。",
		},
		
		new TextEntry()
		{
			type = TextType.STAR_5,
			en="5 STARS",
			th="5 ดาว",
			de="5 STERNE",
			fr="5 ÉTOILES",
			it="5 STELLE",
			es="5 ESTRELLAS",
			ru="5 STARS",
			ja="5 スター",
		},
		new TextEntry()
		{
			type = TextType.TUTO_ZOOM,
			en="ZOOM AND MOVE",
			th="ซูมและเลื่อน",
			de="Zoomen und bewegen",
			fr="Zoom et de déplacement",
			it="ZOOM E MOVIMENTO",
			es="ZOOM Y MOVIMIENTO",
			ru="Просигналить и двинуть",
			ja="ズーム そして 移動",
		},
		new TextEntry()
		{
			type = TextType.TUTO_ZOOM_1,
			en="Pinch out to zoom in.",
			th="ถ่างนิ้วออกเพื่อซูมเข้า",
			de="Ziehen Sie auf, um es zu vergrößern.",
			fr="Pincer pour zoomer.",
			it="Pinch out per ingrandire.",
			es="Pode para acercar.",
			ru="Pinch, чтобы увеличить.",
			ja="拡大するにはピンチアウト。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_ZOOM_2,
			en="Drag with two fingers to move.",
			th="ลากสองนิ้วไปด้วยกันเพื่อเลื่อน",
			de="Ziehen mit zwei Fingern zu bewegen.",
			fr="Faites glisser avec deux\ndoigts de se déplacer.",
			it="Trascinare con due dita per spostarsi.",
			es="Arrastre con dos dedos para\ndesplazarse.",
			ru="Перетащите двумя пальцами,\nчтобы двигаться.",
			ja="2本の指でドラッグして移動します。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_ZOOM_3,
			en="Pinch in to zoom out.",
			th="หุบนิ้วเข้าเพื่อซูมออก",
			de="Klemmen Sie sich an, um zu\nverkleinern.",
			fr="Pincez pour effectuer un zoom arrière.",
			it="Pinch in per diminuire.",
			es="Apriete en para alejar.",
			ru="Pinch, чтобы уменьшить масштаб.",
			ja="ズームアウトでピンチ。",
		},
		new TextEntry()
		{
			type = TextType.TUTO_ZOOM_4,
			en="Press this button to reset zoom.",
			th="กดปุ่มนี้เพื่อรีเซ็ตซูม",
			de="Drücken Sie diese Schaltfläche,\num Zoom zurücksetzen.",
			fr="Appuyez sur ce bouton pour\nréinitialiser zoom.",
			it="Premere questo pulsante per\nripristinare lo zoom.",
			es="Presione este botón para\nrestablecer el zoom.",
			ru="Нажмите эту кнопку, чтобы сбросить зум.",
			ja="\nズームをリセットするには、\nこのボタンを押します。",
		},
		new TextEntry()
		{
			type = TextType.REMOVE_ADS,
			en="REMOVE",
			th="ลบ",
			de="ENTFERNEN",
			fr="SUPPRIMER",
			it="RIMUOVI",
			es="ELIMINAR",
			ru="УДАЛИТЬ",
			ja="削除",
		},
		new TextEntry()
		{
			type = TextType.MAIN_MENU,
			en="MAIN MENU",
			th="หน้าหลัก",
			de="HAUPTMENÜ",
			fr="MENU PRINCIPAL",
			it="MENU PRINCIPALE",
			es="MENÚ PRINCIPAL",
			ru="ГЛАВНОЕ МЕНЮ",
			ja="メインメニュー",
		},
		new TextEntry()
		{
			type = TextType.NOTIFICATION_DAY_1,
			en="Feel like playing a puzzle today? Play Line Maze Puzzle.",
			th="วันนี้คุณได้ลับสมองแล้วหรือยัง? เล่น Line Maze Puzzle สิ"
		},
		new TextEntry()
		{
			type = TextType.NOTIFICATION_DAY_2,
			en="Want to hone your mind? Try Line Maze Puzzle.",
			th="อยากฝึกสมองกันหรือเปล่า? Line Maze Puzzle ช่วยได้!",
		},
		new TextEntry()
		{
			type = TextType.NOTIFICATION_DAY_3,
			en="Did you know: Puzzle game can help stimulate the brain.",
			th="รู้หรือไม่ : เกมปริศนาจะช่วยกระตุ้นสมองของคุณ",
		},
		new TextEntry()
		{
			type = TextType.NOTIFICATION_DAY_4,
			en="Feeling bored? Let's do something! Play Line Maze Puzzle!",
			th="รู้สึกอยากจะหาอะไรทำแก้เบื่อ? ลอง Line Maze Puzzle ดูสิ!",
		},
		new TextEntry()
		{
			type = TextType.NOTIFICATION_DAY_5,
			en="Hundreds of puzzle are waiting for you in Line Maze Puzzle.",
			th="มีปริศนาหลายร้อยกระดานรอให้คุณไขใน Line Maze Puzzle",
		},

	};
}
