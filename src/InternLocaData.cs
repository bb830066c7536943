/// <summary>
/// Returns fixed interface texts about internet connection, chapter downloads, restoring,
/// confirmation buttons and rating prompts, in one of four languages. GetString asks the
/// localization manager for the current text language code on every call and indexes the matching
/// array. Nothing is cached, so a language switch takes effect on the next lookup. The four arrays
/// are parallel: each holds 27 entries, and a given index carries the same message in every
/// language, which is what lets callers pass a single number.
/// </summary>
public static class InternLocaData
{
    /// <summary>
    /// The index must be 0 to 26. Outside that range the array access throws
    /// IndexOutOfRangeException instead of returning an empty string.
    /// </summary>
    public static string GetString(int index)
    {
        // The language code is matched by exact, case-sensitive string comparison. A null code
        // matches no case and falls through to the empty result without throwing.
        switch (LocalizationManager.locaManager.GetContentPath("text"))
        {
            // German is selected by "ge", not "de", so a manager that reports "de" falls through
            // to the empty result.
            case "ge":
                return german[index];
            case "en":
                return english[index];
            case "ru":
                return russian[index];
            // For example, with code "fr" and index 17 the call returns french[17], "D'accord",
            // while "en" with the same index gives "OK".
            case "fr":
                return french[index];
        }
        // Reached for any code other than the four listed, such as "es" or "EN". Callers then get
        // an empty string even for a valid index.
        return "";
    }
    /// <summary>
    /// The trailing number comments mark each entry's index. A new message has to be added at the
    /// same position in all four arrays to keep them parallel.
    /// </summary>
    public static string[] german = new string[] {
        "Keine Internetverbindung", //0
        "Stellen Sie sicher, dass eine Verbindung zum Internet besteht.", //1
        "Aktiver Download", //2
        "Beim Verlassen des Shops wird der Download abgebrochen. Fortfahren?", //3
        "Daten laden?", //4
        "Wollen Sie die Daten dieses Kapitels herunterladen?", //5
        "Momentan wird schon ein Download ausgeführt, bitte warten Sie, bis dieser abgeschlossen ist.", //6
        "Daten neu laden?", //7
        "Wollen Sie die Daten dieses Kapitels erneut runterladen?", //8
        "Wiederherstellen?", //9
        "Beim Wiederherstellen werden bereits runtergeladene Kapitel, erneut runtergeladen.\n Wollen Sie wirklich fortfahren?", //10
        "Kapitel nicht vorhanden!", //11
        "Um weiterspielen zu können, müssen Sie zunächst Kapitel 2 und 3 herunterladen!", //12
        "Um weiterspielen zu können, müssen Sie zunächst Kapitel 4 und 5 herunterladen!", //13
        "Um weiterspielen zu können, müssen Sie zunächst Kapitel 6 und 7 herunterladen!", //14
        "Ja", //15
        "Nein", //16
        "OK", //17
        "Shop", //18
        "Abbrechen", //19
        "Hauptmenü", //20
        "Das Spiel speichert Ihren Fortschritt automatisch.", //21
        "Bewerten sie uns!", //22
        "Bitte bewerten sie Lost Horizon im App Store", //23
        "Bewerten", //24
        "Später", //25
        "Nein, Danke."}; //26
    /// <summary>
    /// Entry 10 contains an embedded line break, so whatever displays it receives two lines of
    /// text. The same holds for entry 10 in the German and French arrays.
    /// </summary>
    public static string[] english = new string[] {
        "No connection to the Internet", //0
        "Make sure that there is a connection to the Internet.", //1
        "Active download", //2
        "The download will be cancelled when leaving the shop. Continue?", //3
        "Load data?", //4
        "Do you want to download data for this chapter?", //5
        "A download is currently in progress. Please wait until it is finished.", //6
        "Reload data?", //7
        "Do you want to re-download data for this chapter?", //8
        "Restore?", //9
        "A restore will re-download previously downloaded chapters.\n Do you really want to continue?", //10
        "Chapter not available!", //11
        "To continue playing, you need to first download chapter 2 and 3!", //12
        "To continue playing, you need to first download chapter 4 and 5!", //13
        "To continue playing, you need to first download chapter 6 and 7!", //14
        "Yes", //15
        "No", //16
        "OK", //17
        "Shop", //18
        "Cancel", //19
        "Main menu", //20
        "This game saves your progress automatically." , //21
        "Rate us!", //22
        "Please rate Lost Horizon in the App Store", //23
        "Rate", //24
        "Remind me later.", //25
        "No, thanks."}; //26
    /// <summary>
    /// Entries 12 to 14 differ only in their chapter numbers, here as in every array. Each chapter
    /// pair therefore has its own index rather than a number inserted into a shared message.
    /// </summary>
    public static string[] russian = new string[] {
        "Нет соединения с Интернетом", //0
        "Убедитесь в том, что есть соединение с Интернетом", //1
        "Идет загрузка", //2
        "Загрузка будет прервана, если вы покинете магазин. Продолжить?", //3
        "Загрузить данные?", //4
        "Хотите ли вы загрузить данные для этой главы?", //5
        "Происходит загрузка данных. Пожалуйста подождите до ее окончания.", //6
        "Перезагрузить данные?", //7
        "Вы хотите перезагрузить данные для этой главы?", //8
        "Перезагрузить?", //9
        "Обновление произведет перезагрузку ранее загруженных глав. Вы действительно хотите продолжить?", //10
        "Эпизод недоступен", //11
        "Чтобы продолжить игру, вам нужно сначала скачать Эпизоды 2 и 3!", //12
        "Чтобы продолжить игру, вам нужно сначала скачать Эпизоды 4 и 5!", //13
        "Чтобы продолжить игру, вам нужно сначала скачать Эпизоды 6 и 7!", //14
        "да", //15
        "нет", //16
        "ладно", //17
        "магазин", //18
        "отломить", //19
        "главное меню", //20
        "Эта игра сохраняет ваш прогресс автоматически.", //21
        "Оцените нас!", //22
        "Пожалуйста, оцените Lost Horizon в App Store", //23
        "Оценить", //24
        "Напомнить позже", //25
        "Нет, спасибо"}; //26
    /// <summary>
    /// Like the others, this array ends at index 26, the highest value GetString can accept without
    /// throwing.
    /// </summary>
    public static string[] french = new string[] {
        "Aucune connexion à Internet", //0
        "Assurez-vous d’être connecté à Internet.", //1
        "Téléchargement en cours", //2
        "Le téléchargement sera annulé si vous quittez le magasin. Continuer ?", //3
        "Transfert des données ?", //4
        "Voulez-vous télécharger les données de ce chapitre ?", //5
        "Téléchargement en cours. Merci de patienter qu’il termine.", //6
        "Re-charger les données ?", //7
        "Souhaitez-vous télécharger à nouveau les données pour ce chapitre ?", //8
        "Restaurer ?", //9
        "Restaurer re-télécharge les épisodes déjà téléchargés. \n Souhaitez-vous vraiment continuer ?", //10
        "Chapitre non disponible !", //11
        "Pour continuer à jouer vous devez d’abord télécharger les chapitre  2 et 3 !", //12
        "Pour continuer à jouer vous devez d’abord télécharger les chapitre  4 et 5 !", //13
        "Pour continuer à jouer vous devez d’abord télécharger les chapitre  6 et 7 !", //14
        "Oui", //15
        "Non", //16
        "D'accord", //17
        "Boutique", //18
        "Annuler", //19
        "Menu principal", //20
        "Ce jeu sauvegarde votre progression automatiquement." , //21
        "Déposez une appréciation", //22
        "Évaluez Lost Horizon dans le app store s'il vous plaît.", //23
        "Évaluer", //24
        "Plus tard", //25
        "Non merci."}; //26
}
