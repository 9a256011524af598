namespace DRAVEVIO.SCLTool.ECM_Utilities {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str o ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ECMUtilitiesResources_it_IT {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ECMUtilitiesResources_it_IT() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DRAVEVIO.SCLTool.ECM_Utilities.ECMUtilitiesResources-it-IT", typeof(ECMUtilitiesResources_it_IT).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Sei abilitato ad operare sulle strutture_x000D_
        ///del relè..
        /// </summary>
        internal static string ECMUtilities_Authorized_CT_HT_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_Authorized_CT_HT_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sei abilitato ad operare sulle strutture_x000D_
        ///del relè e hai accesso ai dati..
        /// </summary>
        internal static string ECMUtilities_Authorized_CT_HT_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_Authorized_CT_HT_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password non esistente.
        /// </summary>
        internal static string ECMUtilities_Authorized_CT_HT_3 {
            get {
                return ResourceManager.GetString("ECMUtilities_Authorized_CT_HT_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password ERRATA.
        /// </summary>
        internal static string ECMUtilities_Authorized_MS_ER_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_Authorized_MS_ER_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La password supera i 25 caratteri..
        /// </summary>
        internal static string ECMUtilities_Authorized_MS_ER_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_Authorized_MS_ER_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore rilevato nella procedura di autorizzazione.
        /// </summary>
        internal static string ECMUtilities_Authorized_MS_ER_3 {
            get {
                return ResourceManager.GetString("ECMUtilities_Authorized_MS_ER_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Address Input.
        /// </summary>
        internal static string ECMUtilities_IPAddressInput_CT_LT_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_IPAddressInput_CT_LT_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway.
        /// </summary>
        internal static string ECMUtilities_IPAddressInput_CT_LT_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_IPAddressInput_CT_LT_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Address.
        /// </summary>
        internal static string ECMUtilities_IPAddressInput_CT_LT_3 {
            get {
                return ResourceManager.GetString("ECMUtilities_IPAddressInput_CT_LT_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Subnet.
        /// </summary>
        internal static string ECMUtilities_IPAddressInput_CT_LT_4 {
            get {
                return ResourceManager.GetString("ECMUtilities_IPAddressInput_CT_LT_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sono state inserite alcuna o tutte le cifre previste..
        /// </summary>
        internal static string ECMUtilities_IPAddressInput_MS_ER_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_IPAddressInput_MS_ER_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L\&apos;ultima cifra non può essere 0.
        /// </summary>
        internal static string ECMUtilities_IPAddressInput_MS_ER_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_IPAddressInput_MS_ER_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ModbusTCP.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_CT_LT_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_CT_LT_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a POS14.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_CT_LT_10 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_CT_LT_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a POS15.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_CT_LT_11 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_CT_LT_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a POS16.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_CT_LT_12 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_CT_LT_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stato.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_CT_LT_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_CT_LT_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a POS1.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_CT_LT_3 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_CT_LT_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a POS10.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_CT_LT_4 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_CT_LT_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a POS11.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_CT_LT_5 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_CT_LT_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a POS12.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_CT_LT_6 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_CT_LT_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a POS13.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_CT_LT_7 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_CT_LT_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a POS2.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_CT_LT_8 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_CT_LT_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a POS3.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_CT_LT_9 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_CT_LT_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non ci sono dati da salvare.
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_MS_ER_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_MS_ER_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante il salvataggio delle informazioni nel relè..
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_MS_ER_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_MS_ER_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Si è verificato un errore durante il salvataggio delle informazioni..
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_MS_ER_3 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_MS_ER_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scrittura nel relè completata correttamente..
        /// </summary>
        internal static string ECMUtilities_ModbusTCP_MS_IN_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_ModbusTCP_MS_IN_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Disabilitato.
        /// </summary>
        internal static string ECMUtilities_Security_CT_BT_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_Security_CT_BT_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita.
        /// </summary>
        internal static string ECMUtilities_Security_CT_BT_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_Security_CT_BT_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Relè.
        /// </summary>
        internal static string ECMUtilities_Security_CT_LT_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_Security_CT_LT_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita Sblocco Pulsante o Abilita Sblocco.
        /// </summary>
        internal static string ECMUtilities_Security_CT_LT_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_Security_CT_LT_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita Elaborazione Serrature.
        /// </summary>
        internal static string ECMUtilities_Security_CT_LT_3 {
            get {
                return ResourceManager.GetString("ECMUtilities_Security_CT_LT_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a C&apos;è stato un errore in scrittura, ritenta.
        /// </summary>
        internal static string ECMUtilities_Security_MS_EM_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_Security_MS_EM_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a C&apos;è stato un errore in scrittura, riscrivi la password corretta.
        /// </summary>
        internal static string ECMUtilities_Security_MS_EM_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_Security_MS_EM_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a C&apos;è stato un errore in scrittura.
        /// </summary>
        internal static string ECMUtilities_Security_MS_EM_3 {
            get {
                return ResourceManager.GetString("ECMUtilities_Security_MS_EM_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a C&apos;è stato un errore in scrittura, ritenta con un interfaccia di comunicazine differente.
        /// </summary>
        internal static string ECMUtilities_Security_MS_EM_4 {
            get {
                return ResourceManager.GetString("ECMUtilities_Security_MS_EM_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a C&apos;è stato un errore in scrittura, riprova con un livello d&apos;accesso maggiore.
        /// </summary>
        internal static string ECMUtilities_Security_MS_EM_5 {
            get {
                return ResourceManager.GetString("ECMUtilities_Security_MS_EM_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a C&apos;è stato un errore in lettura, ritenta.
        /// </summary>
        internal static string ECMUtilities_Security_MS_EM_6 {
            get {
                return ResourceManager.GetString("ECMUtilities_Security_MS_EM_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a C&apos;è stato un errore imprevisto, ritenta.
        /// </summary>
        internal static string ECMUtilities_Security_MS_EM_7 {
            get {
                return ResourceManager.GetString("ECMUtilities_Security_MS_EM_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Anno.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dicembre.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_10 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Domenica.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_11 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Febbraio.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_12 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gennaio.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_13 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Giovedì.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_14 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Giugno.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_15 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lunedì.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_16 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Luglio.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_17 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Marzo.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_18 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Martedì.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_19 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Secondi.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Maggio.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_3 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mercoledì.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_4 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Minuti.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_5 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Minuti e Secondi.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_6 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Millisecondi.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_7 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Novembre.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_8 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ottobre.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_CB_9 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_CB_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Formato.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_GB_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_GB_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modalità di Sintonizzazione.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_GB_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_GB_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scelta Opzioni.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_GB_3 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_GB_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sintonizzazione Orologi.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_GB_4 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_GB_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ora.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Periodo di Sintonizzazione.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_10 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Porta.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_11 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Server Primario.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_12 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ripeti.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_13 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Minuti.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_3 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fuso Orario.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_4 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Intervallo di tempo.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_5 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_6 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mese.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_7 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Minuto.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_8 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numeri Posti Decimali.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_LT_9 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_LT_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Altro.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_RBT_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_RBT_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Default.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_RBT_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_RBT_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Master Enable.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_TT_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_TT_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a _x000D__x000A_Attiva la sincronizzazione orologi mediante il protocollo SNTP.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_TT_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_TT_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Porta TCP Server SNTP.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_CT_TT_3 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_CT_TT_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo IP non corretto. Reinserirlo..
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il Primario e il Backup hanno lo stesso indirizzo IP. Reinserirlo una delle due..
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_10 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante l&apos;uscita dal programma. Si consiglia di staccare il cavo di comunicazione prima di scollegare l&apos;alimentazione del relè..
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_11 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la scrittura della classe. Si ritenti l&apos;uscita dal programma..
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_12 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Procedura fallita. Avviare nuovamente l&apos;invio dei dati..
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_13 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Altra interfaccia già in comunicazione con il Relè. _x000D_
        ///Scegliere una delle due..
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_14 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la scrittura dei parametri. Si ritenti l&apos;invio dei dati.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_2 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sono stati inseriti dati non completi. Si ritenti l&apos;inserimento..
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_3 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la presa dei parametri. Si ritenti l&apos;inserimento dei dati..
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_4 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante l&apos;invio delle informazioni al relè. Si ritenti la comunicazione..
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_5 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la presa delle informazioni dal Relè. Si ritenti la comunicazione..
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_6 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la scrittura di Port e del Master Enable. Si ritenti l&apos;invio dei dati..
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_7 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la scrittura del Backup Server Ip. Si ritenti l&apos;invio dei dati.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_8 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo IP non corretto. Reinserirlo..
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_EM_9 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_EM_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non ci sono dati da salvare.
        /// </summary>
        internal static string ECMUtilities_SNTPProperties_MS_WM_1 {
            get {
                return ResourceManager.GetString("ECMUtilities_SNTPProperties_MS_WM_1", resourceCulture);
            }
        }
    }
}
