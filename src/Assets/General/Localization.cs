/*
 * Holds every player-facing text of the game as mutable public static fields, which start out in
 * English and can be switched as a set to one of four languages. setLanguaje reads the integer
 * saved under the "idioma" key in PlayerPrefs and caches it in idioma. It then calls one of four
 * set methods (0 English, 1 Spanish, 2 French, 3 German), each of which overwrites the fields with
 * that language's text. Other code reads the fields directly, so it gets whatever the last set
 * call left in them. The language therefore has to be applied before a screen reads its strings,
 * and a string already copied out keeps its old text after a later switch, because C# strings are
 * immutable references.
 */
using UnityEngine;

/// <summary>
/// Static, so the whole process shares one copy of each string. No instance or scene object is
/// needed, and the fields are readable with no setup call because the initializers already hold the
/// English text.
/// </summary>
public static class LocalizationGame
{
	/// <summary>
	/// Language code last loaded by setLanguaje. It is 0 until setLanguaje runs, and it holds the
	/// stored number as read even when no case in the switch handles it, so it can be outside 0 to
	/// 3.
	/// </summary>
	public static int idioma;


	/// <summary>
	/// Seven intro lines numbered in reading order. The initial values are the same as those
	/// setEnglish assigns, so the intro reads in English if no set method has run yet.
	/// </summary>
	public static string introFrase1 = "After the explosion, I was left alone and terrified...";
	public static string introFrase2 = "I managed to find other survivors, great friends.";
	public static string introFrase3 = "But they all died the most horrible way.";
	public static string introFrase4 = "What my eyes witnessed is enough to make anyone lose his mind.";
	public static string introFrase5 = "I'm scared of being found by Mr. Death.";
	public static string introFrase6 = "By the time you read this, I may be already dead.";
	public static string introFrase7 = "Or not...";

	public static string tutorialFrase1 = "Thank goodness you arrived!";
	public static string tutorialFrase2 = "Listen, we have to get out of here as soon as possible.";
	public static string tutorialFrase3 = "I hope you are ready...";
	public static string tutorialFrase4 = "I will give you some survival tips.";
	public static string tutorialFrase5 = "Do you see that creature up in there?";
	public static string tutorialFrase6 = "Try to avoid it, it is very dangerous!";
	public static string tutorialFrase7 = "    That’s all.";
	public static string tutorialFrase8 = "Tap the screen to ascend.";

	/// <summary>
	/// Names of the playable characters. Each set method assigns them the same English words, so
	/// they read the same whatever language is active. A translated name has to be written into
	/// each set method that should show it, not only here.
	/// </summary>
	public static string charMilk = "milk";
	public static string charGum = "gum";
	public static string charPoo = "poo";
	public static string charWater = "water";
	public static string charMucus = "phlegm";
	public static string charFlesh = "flesh";
	public static string charBlood = "blood";
	public static string charTumour = "tumour";
	public static string charInfectedMilk = "infected milk";
	public static string charBurntFlesh = "burnt flesh";

	/// <summary>
	/// Prompt on the title screen; each language method replaces it.
	/// </summary>
	public static string textoTocaParaEmpezar = "touch to start";

	/// <summary>
	/// The out-of-lives message is split into a short headline and a longer explanation held in
	/// separate fields.
	/// </summary>
	public static string textoVidas1 = "You don't have enough lives";
	/// <summary>
	/// The &lt;color=...&gt; markup is a Unity rich-text tag. Every translation keeps the tag
	/// around its own word for the amount of lives so that part stays highlighted. The "3" is
	/// literal text and is not read from any counter, so changing the reward means editing this
	/// field in all four set methods.
	/// </summary>
	public static string textoVidas2 = "You can watch a video ad to get <color=#00ff00ff>3 lives</color> or get infinite lives forever.";
	/// <summary>
	/// An "infinite lives" label split across two fields so each language sets its own word order.
	/// English fills them with "infinite" then "lives", while Spanish fills the same two slots with
	/// "vidas" then "infinitas" and French with "vies" then "infinies".
	/// </summary>
	public static string textoPalabraVidasInfinitas1 = "infinite";
	public static string textoPalabraVidasInfinitas2 = "lives";
	public static string textoVerAnuncio = "Watch ad";
	/// <summary>
	/// Two-part label for the random unlock, split the same way as the lives label. English gives
	/// "Unlock" / "Random", while Spanish gives "Uno al" / "azar", which reads as one phrase across
	/// both pieces.
	/// </summary>
	public static string textoPalabraDesbloquear1 = "Unlock";
	public static string textoPalabraDesbloquear2 = "Random";
	public static string textoPalabraSeleccionar = "select";
	public static string textoPalabraSeleccionado = "selected";
	/// <summary>
	/// Start button label; English and German both use "Start".
	/// </summary>
	public static string textoBotonEmpezar = "Start";
	public static string palabraContinuar = "Continue?";
	public static string palabraNoContinuar = "No thanks";

	/// <summary>
	/// Label for the day shown in the HUD.
	/// </summary>
	public static string textoHudDia = "Day";

	/// <summary>
	/// "Level Complete!" is split into its first and second word so each part can sit in its own
	/// text element.
	/// </summary>
	public static string textoLevelComplete1 = "Level";
	public static string textoLevelComplete2 = "Complete!";
	public static string palabraIntentos = "Attemps";
	public static string palabraRewards = "Rewards";
	public static string palabraClaim = "Claim";

	/// <summary>
	/// Restore-purchases label in two parts. Each language chooses which word goes in which slot,
	/// and German puts the noun first.
	/// </summary>
	public static string textoOpcionesRestore1 = "restore";
	public static string textoOpcionesRestore2 = "purchases";
	public static string textoCreditos1 = "Developed by";
	public static string textoCreditos2 = "Jordan Vale";
	public static string textoCreditos3 = "Music By:";

	/// <summary>
	/// Store strings follow: button labels, the no-video notice and the confirmations shown after a
	/// purchase.
	/// </summary>
	public static string palabraComprar = "Buy";
	public static string palabraComprado = "Bought";
	public static string palabraAds = "Ads";
	public static string palabraVer = "Watch";
	public static string avisoNoVideo = "No video. Try it later";
	public static string fraseVidasYMonedas = "Lives & Coins";
	/// <summary>
	/// The coin amounts in these four messages are literal text. If a coin pack changes, the
	/// matching field has to be edited here and in all four set methods.
	/// </summary>
	public static string vidasInfinitasCompradas = "You have bough infinity lives";
	public static string monedas2000Compradas = "You have bough 2000 coins";
	public static string monedas7000Compradas = "You have bough 7000 coins";
	public static string monedas15000Compradas = "You have bough 15000 coins";
	public static string monedas40000Compradas = "You have bough 40000 coins";

	/// <summary>
	/// Hint for the wall-jump controls shown during play.
	/// </summary>
	public static string textoTutorialEscalar = "Tap to jump and climb up";

	/// <summary>
	/// Contact screen texts, from the heading down to the labels for the links and the email
	/// option.
	/// </summary>
	public static string texto1Contacto = "Contact us";
	public static string texto2Contacto = "If you want to tell us your opinion about the game or have found any bug and want to contact us, you've come to the right place!";
	public static string texto3Contacto = "If you have found any bug in the game, remember to tell us what device and system version are you using.";
	public static string texto4Contacto = "Developer's twitter";
	public static string texto5Contacto = "Game's Facebook Page";
	public static string texto6Contacto = "Send us an email";

	/// <summary>
	/// Help screen texts for offering the assist mode.
	/// </summary>
	public static string textoAyuda = "Help";
	public static string texto1Guia = "Are you stuck?";
	/// <summary>
	/// Another rich-text color tag, here around the assist-mode words. Translations keep the tag
	/// around their own term for it.
	/// </summary>
	public static string texto2Guia = "You can activate the <color=#00ff00ff>assist mode</color> to complete the level easiest but you will not earn the reward.";
	public static string palabraActivar = "activate";

	/// <summary>
	/// The "\n\n" inserts a blank line between the two sentences in the rating prompt.
	/// </summary>
	public static string texto1Rate = "This game has been developed by one person.\n\nYour rate helps him to make more content and free updates!";
	public static string texto2Rate = "Your comment help us to make more content and free updates!";
	public static string palabraRate = "Rate";
	/// <summary>
	/// None of the four set methods assigns textoTutorial1, so it keeps this initial value through
	/// every language change.
	/// </summary>
	public static string textoTutorial1 = string.Empty;

	/// <summary>
	/// The "\n\n" again separates the two sentences with a blank line.
	/// </summary>
	public static string mensajeMenuPersonaje1 = "Other survivors are lost and need you!\n\nReach certain levels to unlock them.";

	public static string mensajeOk = "ok";

	/// <summary>
	/// Closing messages shown after the last available level.
	/// </summary>
	public static string mensajeFinal1 = "Thanks for playing!";
	public static string mensajeFinal2 = "More levels coming very soon!";

	/// <summary>
	/// Loads the saved language and applies it. PlayerPrefs.GetInt returns 0 for a missing key, so
	/// a first run with nothing saved gets English. For a stored 2 the switch calls setFrench. For
	/// a stored 7 no case matches: every field keeps its current text, yet idioma becomes 7.
	/// </summary>
	public static void setLanguaje()
	{
		idioma = PlayerPrefs.GetInt("idioma");
		// There is no default case, so a code outside 0 to 3 changes no text at all.
		switch (idioma)
		{
			case 0:
                setEnglish();
				break;
			case 1:
				setSpanish();
				break;
			case 2:
				setFrench();
				break;
			case 3:
				setGerman();
				break;
		}

	}


    /// <summary>
    /// Returns the cached code without reading PlayerPrefs again. It reflects only the last
    /// setLanguaje call and is 0 before any such call. Calling a set method directly does not
    /// change idioma, so the value returned can differ from the language on screen.
    /// </summary>
    public static int DevuelveLenguaje(){

        return idioma;

    }

	/// <summary>
	/// Code 0. It assigns the same values as the field initializers, so switching back to English
	/// after another language restores the original text. A field added to the class has to be
	/// assigned in this method and in the other three set methods. Otherwise a switch leaves the
	/// previous language's text in it: for example, after setSpanish and then setFrench, such a
	/// field would still hold Spanish.
	/// </summary>
	public static void setEnglish()
	{
		
		introFrase1 = "After the explosion, I was left alone and terrified...";
		introFrase2 = "I managed to find other survivors, great friends.";
		introFrase3 = "But they all died the most horrible way.";
		introFrase4 = "What my eyes witnessed is enough to make anyone lose his mind.";
		introFrase5 = "I'm scared of being found by Mr. Death.";
		introFrase6 = "By the time you read this, I may be already dead.";
		introFrase7 = "Or not...";

		tutorialFrase1 = "Thank goodness you arrived!";
		tutorialFrase2 = "Listen, we have to get out of here as soon as possible.";
		tutorialFrase3 = "I hope you are ready...";
		tutorialFrase4 = "I will give you some survival tips.";
		tutorialFrase5 = "Do you see that creature up in there?";
		tutorialFrase6 = "Try to avoid it, it is very dangerous!";
		tutorialFrase7 = "    That’s all.";
		tutorialFrase8 = "Tap the screen to ascend.";

		// Character names are assigned unchanged in every language method.
		charMilk = "milk";
		charGum = "gum";
		charPoo = "poo";
		charWater = "water";
		charMucus = "phlegm";
		charFlesh = "flesh";
		charBlood = "blood";
		charTumour = "tumour";
		charInfectedMilk = "infected milk";
		charBurntFlesh = "burnt flesh";
		// The title prompt is assigned together with the character names here.
		textoTocaParaEmpezar = "touch to start";

		textoVidas1 = "You don't have enough lives";
		textoVidas2 = "You can watch a video ad to get <color=#00ff00ff>3 lives</color> or get infinite lives forever.";
		textoPalabraVidasInfinitas1 = "infinite";
		textoPalabraVidasInfinitas2 = "lives";
		textoVerAnuncio = "Watch ad";
		textoPalabraDesbloquear1 = "Unlock";
		textoPalabraDesbloquear2 = "Random";
		textoPalabraSeleccionar = "select";
		textoPalabraSeleccionado = "selected";
		textoBotonEmpezar = "Start";
		palabraContinuar = "Continue?";
		palabraNoContinuar = "No thanks";

		textoHudDia = "Day";

		textoLevelComplete1 = "Level";
		textoLevelComplete2 = "Complete!";
		palabraIntentos = "Attemps";
		palabraRewards = "Rewards";
		palabraClaim = "Claim";

		textoOpcionesRestore1 = "restore";
		textoOpcionesRestore2 = "purchases";
		textoCreditos1 = "Developed by";
		textoCreditos2 = "Jordan Vale";
		textoCreditos3 = "Music By:";

		palabraComprar = "Buy";
		palabraComprado = "Bought";
		palabraAds = "Ads";
		palabraVer = "Watch";
		avisoNoVideo = "No video. Try it later";
		fraseVidasYMonedas = "Lives & Coins";
		vidasInfinitasCompradas = "You have bough infinity lives";
		monedas2000Compradas = "You have bough 2000 coins";
		monedas7000Compradas = "You have bough 7000 coins";
		monedas15000Compradas = "You have bough 15000 coins";
		monedas40000Compradas = "You have bough 40000 coins";

		textoTutorialEscalar = "Tap to jump and climb up";

		texto1Contacto = "Contact us";
		texto2Contacto = "If you want to tell us your opinion about the game or have found any bug and want to contact us, you've come to the right place!";
		texto3Contacto = "If you have found any bug in the game, remember to tell us what device and system version are you using.";
		texto4Contacto = "Developer's twitter";
		texto5Contacto = "Game's Facebook Page";
		texto6Contacto = "Send us an email";

		textoAyuda = "Help";
		texto1Guia = "Are you stuck?";
		texto2Guia = "You can activate the <color=#00ff00ff>assist mode</color> to complete the level easiest but you will not earn the reward.";
		palabraActivar = "activate";

		texto1Rate = "This game has been developed by one person.\n\nYour rate helps him to make more content and free updates!";
		texto2Rate = "Your comment help us to make more content and free updates!";
		palabraRate = "Rate";

		mensajeMenuPersonaje1 = "Other survivors are lost and need you!\n\nReach certain levels to unlock them.";
		mensajeOk = "ok";

		mensajeFinal1 = "Thanks for playing!";
		mensajeFinal2 = "More levels coming very soon!";

	}


	/// <summary>
	/// Code 1, Spanish. Like the other set methods it changes only the texts. It does not write
	/// idioma or PlayerPrefs, so a later setLanguaje call replaces these texts with whatever
	/// language is saved.
	/// </summary>
	public static void setSpanish()
	{
		introFrase1 = "Tras la explosión, me quedé aterrado y solo...";
		introFrase2 = "Conseguí encontrar a otros supervivientes, grandes amigos.";
		introFrase3 = "Pero todos murieron de la forma más horrible.";
		introFrase4 = "Lo que presenciaron mis ojos basta para perder la cabeza.";
		introFrase5 = "Tengo miedo de que Sr. Muerte me encuentre.";
		introFrase6 = "Para cuando leas esto puede que ya esté muerto.";
		introFrase7 = "O no...";

		tutorialFrase1 = "¡Menos mal que has llegado!";
		tutorialFrase2 = "Escucha, tenemos que salir de aquí cuanto antes.";
		tutorialFrase3 = "Espero que estés preparado...";
		tutorialFrase4 = "Te daré unos consejos de supervivencia.";
		tutorialFrase5 = "¿Ves a esa criatura de ahí arriba?";
		tutorialFrase6 = "Procura evitarla, ¡es muy peligrosa!";
		// Three leading spaces here, against four in the English version of the same line.
		tutorialFrase7 = "   Eso es todo.";
		tutorialFrase8 = "Toca la pantalla para ascender.";

		// Character names stay in English in the Spanish set as well.
		charMilk = "milk";
		charGum = "gum";
		charPoo = "poo";
		charWater = "water";
		charMucus = "phlegm";
		charFlesh = "flesh";
		charBlood = "blood";
		charTumour = "tumour";
		charInfectedMilk = "infected milk";
		charBurntFlesh = "burnt flesh";
		textoTocaParaEmpezar = "toca para empezar";

		textoVidas1 = "No te quedan vidas";
		textoVidas2 = "Puedes ver un anuncio para conseguir <color=#00ff00ff>3 vidas</color> o puedes adquirir vidas infinitas para siempre.";
		// The same two slots as in English, filled in Spanish order with the noun first.
		textoPalabraVidasInfinitas1 = "vidas";
		textoPalabraVidasInfinitas2 = "infinitas";
		textoVerAnuncio = "Ver anuncio";
		// The two pieces are written so that together they read "Uno al azar".
		textoPalabraDesbloquear1 = "Uno al";
		textoPalabraDesbloquear2 = "azar";
		textoPalabraSeleccionar = "elegir";
		textoPalabraSeleccionado = "elegido";
		textoBotonEmpezar = "Jugar";
		palabraContinuar = "¿Continuar?";
		palabraNoContinuar = "No, gracias";

		textoHudDia = "Día";

		textoLevelComplete1 = "Nivel";
		textoLevelComplete2 = "Completado";
		palabraIntentos = "Intentos";
		palabraRewards = "Recompensas";
		palabraClaim = "Recibir";

		textoOpcionesRestore1 = "restaurar";
		textoOpcionesRestore2 = "compras";
		textoCreditos1 = "Desarrollado por";
		textoCreditos2 = "Jordan Vale";
		textoCreditos3 = "Música:";

		palabraComprar = "Comprar";
		palabraComprado = "Comprado";
		palabraAds = "Anuncios";
		palabraVer = "Ver";
		avisoNoVideo = "No hay vídeo. Inténtalo más tarde";
		fraseVidasYMonedas = "Vidas y Monedas";
		vidasInfinitasCompradas = "Has comprado vidas infinitas";
		monedas2000Compradas = "Has comprado 2000 monedas";
		monedas7000Compradas = "Has comprado 7000 monedas";
		monedas15000Compradas = "Has comprado 15000 monedas";
		monedas40000Compradas = "Has comprado 40000 monedas";

		textoTutorialEscalar = "Toca para saltar desde la pared";

		texto1Contacto = "Contáctanos";
		texto2Contacto = "Si quieres darnos tu opinión sobre el juego o has tenido algún problema y quieres ponerte en contacto, estás en el lugar correcto.";
		texto3Contacto = "Si has encontrado algún error en el juego, no olvides comentar el dispositivo utilizado y la versión del sistema.";
		texto4Contacto = "Twitter del desarrollador";
		texto5Contacto = "Facebook del juego";
		texto6Contacto = "Correo electrónico";

		textoAyuda = "Ayuda";
		texto1Guia = "¿Atascado?";
		texto2Guia = "Puedes activar el <color=#00ff00ff>modo asistido</color> para completar el nivel fácilmente pero no conseguiras la recompensa.";
		palabraActivar = "activar";

		texto1Rate = "Este juego ha sido desarrollado por una sola persona.\n\n¡Tu reseña ayuda a traer más contenido gratuito!";
		texto2Rate = "¡Tu comentario nos ayuda para traer más contenido y actualizaciones gratuitas!";
		// The rating button label in this language is assigned here, separately from the two
		// rating messages above it.
		palabraRate = "Ok";

		mensajeMenuPersonaje1 = "Hay supervivientes perdidos que necesitan tu ayuda!\n\nSupera niveles para desbloquearlos.";
		mensajeOk = "vale";

		mensajeFinal1 = "¡Gracias por jugar!";
		mensajeFinal2 = "Hay más niveles en camino";
	}


	/// <summary>
	/// Code 2, French. It assigns its fields in the same order as the other language methods.
	/// </summary>
	public static void setFrench()
	{
		introFrase1 = "Après l'explosion, j'ai été laissé seul et terrifié...";
		introFrase2 = "J'ai réussi à trouver d'autres survivants, de grands amis.";
		introFrase3 = "Mais ils sont tous morts de la façon la plus horrible.";
		introFrase4 = "Ce que mes yeux ont vu est suffisant pour faire perdre la tete à quelqu'un.";
		introFrase5 = "J'ai peur d'etre trouvé par M. Death.";
		introFrase6 = "Quand tu liras ceci, je serai peut-etre déjà mort.";
		introFrase7 = "Ou pas...";

		tutorialFrase1 = "Dieu merci, tu es arrivé!";
		tutorialFrase2 = "Ecoute, on doit partir d'ici le plus vite possible.";
		tutorialFrase3 = "J'espère que tu es pret...";
		tutorialFrase4 = "Je vais te donner quelques conseils de survie.";
		tutorialFrase5 = "Tu vois cette créature là-haut?";
		tutorialFrase6 = "Essaie de l'éviter, c'est très dangereux!";
		// Unlike the other three languages, this line has no leading spaces.
		tutorialFrase7 = "C'est tout, c'est tout.";
		tutorialFrase8 = "Appuie sur l'écran pour monter.";

		// Character names are again assigned in English.
		charMilk = "milk";
		charGum = "gum";
		charPoo = "poo";
		charWater = "water";
		charMucus = "phlegm";
		charFlesh = "flesh";
		charBlood = "blood";
		charTumour = "tumour";
		charInfectedMilk = "infected milk";
		charBurntFlesh = "burnt flesh";
		textoTocaParaEmpezar = "touchez pour commencer";

		textoVidas1 = "Tu n'as pas assez de vies.";
		textoVidas2 = "Tu peux regarder une publicité vidéo pour avoir <color=#00ff00ff>3 vies</color> ou des vies infinies pour toujours.";
		// French also puts the noun in the first slot of the infinite-lives label.
		textoPalabraVidasInfinitas1 = "vies";
		textoPalabraVidasInfinitas2 = "infinies";
		textoVerAnuncio = "Regarder l'annonce";
		// Read together, the two pieces give "Un au hasard".
		textoPalabraDesbloquear1 = "Un au";
		textoPalabraDesbloquear2 = "hasard";
		textoPalabraSeleccionar = "selectionner";
		textoPalabraSeleccionado = "selectionné";
		textoBotonEmpezar = "Jouer";
		palabraContinuar = "Continuer?";
		palabraNoContinuar = "Non merci";
		textoHudDia = "Jour";

		// First word of the level-complete pair; the second word follows in textoLevelComplete2.
		textoLevelComplete1 = "Stage";
		textoLevelComplete2 = "Terminé!";
		palabraIntentos = "Tentatives";
		palabraRewards = "Récompenses";
		palabraClaim = "Recevoir";

		textoOpcionesRestore1 = "restaurer";
		textoOpcionesRestore2 = "les achats";
		textoCreditos1 = "Développé par";
		textoCreditos2 = "Jordan Vale";
		textoCreditos3 = "Musique:";

		palabraComprar = "Acheter";
		palabraComprado = "Acheté";
		palabraAds = "publicités";
		palabraVer = "Regarder";
		avisoNoVideo = "Pas de vidéo. Essayez plus tard";
		fraseVidasYMonedas = "Vie et Monnaies";
		vidasInfinitasCompradas = "Vous avez acheté des vies infinies";
		monedas2000Compradas = "Vous avez acheté 2000 monnaies";
		monedas7000Compradas = "Vous avez acheté 7000 monnaies";
		monedas15000Compradas = "Vous avez acheté 15000 monnaies";
		monedas40000Compradas = "Vous avez acheté 40000 monnaies";

		textoTutorialEscalar = "Taper pour sauter et grimper";

		texto1Contacto = "Contactez-nous";
		texto2Contacto = "Si vous voulez nous faire part de votre opinion sur le jeu ou si vous avez trouvé un bug et que vous voulez nous contacter.";
		texto3Contacto = "N'oubliez pas de nous commenter l'appareil que vous utilisez et la version du système.";
		texto4Contacto = "Twitter du développeur";
		texto5Contacto = "Facebook du jeu";
		texto6Contacto = "Envoyez-nous un email";

		textoAyuda = "Aide";
		texto1Guia = "Coincé?";
		texto2Guia = "Tu peux activer le <color=#00ff00ff>mode assistance</color> pour terminer le niveau le plus facile mais tu ne gagneras pas la récompense.";
		palabraActivar = "activer";

		texto1Rate = "Ce jeu a été développé par une personne.\n\nVotre commentaire nous aide à faire plus de contenu et des mises à jour gratuites!";
		texto2Rate = "Votre commentaire nous aide à faire plus de contenu et des mises à jour gratuites!";
		palabraRate = "Taux";

		mensajeMenuPersonaje1 = "D'autres survivants sont perdus et ont besoin de toi!\n\nPour débloquer certains niveaux, il faut les atteindre.";
		mensajeOk = "ok";

		mensajeFinal1 = "Merci d'avoir joué!";
		mensajeFinal2 = "Plus de niveaux à venir très bientot!";
	}


	/// <summary>
	/// Code 3, German. It follows the same field order as the other three methods.
	/// </summary>
	public static void setGerman()
	{
		introFrase1 = "Nach der Explosion war ich allein und verängstigt...";
		introFrase2 = "Ich konnte andere Überlebende finden, gute Freunde.";
		introFrase3 = "Aber sie alle starben auf die schrecklichste Weise.";
		introFrase4 = "Was meine Augen gesehen haben, reicht aus, um jemanden den Verstand verlieren zu lassen.";
		introFrase5 = "Ich habe Angst, von Mr. Death gefunden zu werden.";
		introFrase6 = "Wenn du das liest, bin ich vielleicht schon tot.";
		introFrase7 = "Oder auch nicht...";

		tutorialFrase1 = "Gott sei Dank bist du angekommen!";
		tutorialFrase2 = "Hör zu, wir müssen hier so schnell wie möglich raus.";
		tutorialFrase3 = "Ich hoffe, du bist bereit...";
		tutorialFrase4 = "Ich werde dir ein paar Überlebenstipps geben.";
		tutorialFrase5 = "Siehst du die Kreatur da oben?";
		tutorialFrase6 = "Versuche sie zu vermeiden, sie ist sehr gefährlich!";
		// Two leading spaces here, against four in English and three in Spanish.
		tutorialFrase7 = "  Das ist alles.";
		tutorialFrase8 = "Berühre den Bildschirm, um nach oben zu gelangen.";

		// Character names remain in English here too.
		charMilk = "milk";
		charGum = "gum";
		charPoo = "poo";
		charWater = "water";
		charMucus = "phlegm";
		charFlesh = "flesh";
		charBlood = "blood";
		charTumour = "tumour";
		charInfectedMilk = "infected milk";
		charBurntFlesh = "burnt flesh";
		textoTocaParaEmpezar = "berühren um zu beginnen";

		textoVidas1 = "Du hast nicht genug Leben";
		textoVidas2 = "Du kannst ein Werbevideo ansehen, um <color=#00ff00ff>3 Leben</color> zu erhalten oder unendliche Leben für immer.";
		// German keeps the English order: the adjective comes first and the noun second.
		textoPalabraVidasInfinitas1 = "unendliche";
		textoPalabraVidasInfinitas2 = "Leben";
		textoVerAnuncio = "Anzeige ansehen";
		// The random-unlock label reads "Hol dir eins" across the two slots.
		textoPalabraDesbloquear1 = "Hol dir";
		textoPalabraDesbloquear2 = "eins";
		textoPalabraSeleccionar = "auswählen";
		textoPalabraSeleccionado = "ausgewählt";
		textoBotonEmpezar = "Start";
		palabraContinuar = "Fortfahren?";
		palabraNoContinuar = "Nein Danke";

		textoHudDia = "Tag";

		textoLevelComplete1 = "Level";
		textoLevelComplete2 = "Geschafft!";
		palabraIntentos = "Versuche";
		palabraRewards = "Belohnung";
		palabraClaim = "Erhalten";

		// German puts the noun "Einkäufe" in the first slot of the restore label and a shortened
		// verb in the second.
		textoOpcionesRestore1 = "Einkäufe";
		textoOpcionesRestore2 = "wiederhers..";
		textoCreditos1 = "Entwickelt von";
		textoCreditos2 = "Jordan Vale";
		textoCreditos3 = "Musik:";

		palabraComprar = "Kaufen";
		palabraComprado = "Gekauft";
		palabraAds = "Werbeanzeigen";
		palabraVer = "Ansehen";
		avisoNoVideo = "Kein Video. Später versuchen";
		fraseVidasYMonedas = "Leben und Münzen";
		// As in the other languages, the coin amounts in these purchase confirmations are literal
		// text.
		vidasInfinitasCompradas = "Du hast gekauft unendlich Leben";
		monedas2000Compradas = "Du hast gekauft 2000 Münzen";
		monedas7000Compradas = "Du hast gekauft 7000 Münzen";
		monedas15000Compradas = "Du hast gekauft 15000 Münzen";
		monedas40000Compradas = "Du hast gekauft 40000 Münzen";

		textoTutorialEscalar = "Tippen zum Springen und Klettern";

		texto1Contacto = "Kontaktiere uns";
		texto2Contacto = "Wenn du uns deine Meinung über das Spiel mitteilen möchtest oder einen Fehler gefunden hast und uns kontaktieren möchtest.";
		texto3Contacto = "Wenn du einen Fehler im Spiel gefunden hast, denke daran, uns mitzuteilen, welches Gerät und welche Systemversion du verwendest.";
		texto4Contacto = "Twitter des Entwicklers";
		texto5Contacto = "Facebook des Spiels";
		texto6Contacto = "Sende uns eine Email";

		textoAyuda = "Hilfe";
		texto1Guia = "Steckst du fest?";
		texto2Guia = "Du kannst den <color=#00ff00ff>Assistenzmodus</color> aktivieren, um das Level am einfachsten abzuschließen, aber du wirst die Belohnung nicht verdienen.";
		palabraActivar = "aktivieren";

		texto1Rate = "Dieses Spiel wurde von einer Person entwickelt.\n\nDein Kommentar hilft uns, mehr Inhalt und kostenlose Updates zur Verfügung zu stellen!";
		texto2Rate = "Dein Kommentar hilft uns, mehr Inhalt und kostenlose Updates zur Verfügung zu stellen!";
		palabraRate = "Ok";

		// This German text has no "\n\n" break, so both sentences stay in one paragraph.
		mensajeMenuPersonaje1 = "Andere Überlebende sind verloren und brauchen dich! Erreiche bestimmte Stufen, um sie freizuschalten.";
		mensajeOk = "ok";

		mensajeFinal1 = "Danke fürs Spielen!";
		// Last assignment of the German set; the closing messages are replaced like every other
		// field.
		mensajeFinal2 = "Weitere Levels kommen sehr bald!";
	}
}
