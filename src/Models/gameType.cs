/*
 * Entity type for the gameTypes set: an id, a name and an availability flag, with the same
 * change-reporting setters as game. Its games collection is the many end of the relationship that
 * each game's gameType reference points to. Both ends use the same relationship name, so the
 * RelationshipManager keeps them consistent.
 */
namespace BrazilFootballGameDomainModel.Models
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="brazilFootballGameModel", Name="gameType")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]    
    public partial class gameType : EntityObject
    {
        /// <summary>
        /// Creates a detached gameType from all three required values. gameName must not be null,
        /// or the gameName setter throws.
        /// </summary>
        public static gameType CreategameType(int gameTypeId, string gameName, bool isGameAvailable)
        {
            gameType gameType = new gameType();
            gameType.gameTypeId = gameTypeId;
            gameType.gameName = gameName;
            gameType.isGameAvailable = isGameAvailable;
            return gameType;
        }

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int gameTypeId
        {
            get
            {
                return _gameTypeId;
            }
            set
            {
                // Key setter: an unchanged value skips the hooks and reports entirely.
                if (_gameTypeId != value)
                {
                    OngameTypeIdChanging(value);
                    ReportPropertyChanging("gameTypeId");
                    _gameTypeId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("gameTypeId");
                    OngameTypeIdChanged();
                }
            }
        }
        private int _gameTypeId;
        partial void OngameTypeIdChanging(int value);
        partial void OngameTypeIdChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string gameName
        {
            get
            {
                return _gameName;
            }
            set
            {
                OngameNameChanging(value);
                ReportPropertyChanging("gameName");
                // The false argument marks the value as non-nullable. A null name throws a
                // ConstraintException here, after ReportPropertyChanging has already run but
                // before the field is set.
                _gameName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("gameName");
                OngameNameChanged();
            }
        }
        private string _gameName;
        partial void OngameNameChanging(string value);
        partial void OngameNameChanged();
        
        /// <summary>
        /// No equality check, so every assignment is reported as a change, even to the same value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool isGameAvailable
        {
            get
            {
                return _isGameAvailable;
            }
            set
            {
                OnisGameAvailableChanging(value);
                ReportPropertyChanging("isGameAvailable");
                _isGameAvailable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("isGameAvailable");
                OnisGameAvailableChanged();
            }
        }
        private bool _isGameAvailable;
        partial void OnisGameAvailableChanging(bool value);
        partial void OnisGameAvailableChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Games of this type. With lazy loading on, the first enumeration loads them from the
        /// database. Adding a game to this collection also sets that game's gameType reference,
        /// because both ends share one relationship.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("brazilFootballGameModel", "FK__games__gameTypeI__1FCDBCEB", "games")]
        public EntityCollection<game> games
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<game>("brazilFootballGameModel.FK__games__gameTypeI__1FCDBCEB", "games");
            }
            set
            {
                // Null is ignored, so assigning null does not clear the collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<game>("brazilFootballGameModel.FK__games__gameTypeI__1FCDBCEB", "games", value);
                }
            }
        }

        #endregion

    
    }
}
