/*
 * Entity type for a row of the games set, tracked by an ObjectContext through EntityObject change
 * reporting. Each scalar setter runs in a fixed order: the partial Changing hook, a change report
 * to the state manager, the store, a completion report, then the Changed hook. The gameType and
 * user navigation properties resolve through the RelationshipManager. They use relationship names
 * that pair with the gameTypeId and userId values. Creategame fills only the non-nullable columns.
 */
namespace BrazilFootballGameDomainModel.Models
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="brazilFootballGameModel", Name="game")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]    
    public partial class game : EntityObject
    {
        /// <summary>
        /// Builds a detached entity from the four non-nullable values, leaving gameFinishedAt and
        /// score null. It has to be added to a context, for example through AddTogames, before
        /// SaveChanges can insert it.
        /// </summary>
        public static game Creategame(int gameId, int gameTypeId, int userId, global::System.DateTime gameCreatedAt)
        {
            game game = new game();
            game.gameId = gameId;
            game.gameTypeId = gameTypeId;
            game.userId = userId;
            game.gameCreatedAt = gameCreatedAt;
            return game;
        }

        #region Primitive Properties
    
        /// <summary>
        /// Entity key. Its setter does nothing when the new value equals the current one, so
        /// reassigning the same id raises no hooks or change reports.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int gameId
        {
            get
            {
                return _gameId;
            }
            set
            {
                if (_gameId != value)
                {
                    // The order matters. The Changing hook still sees the old field value, and
                    // ReportPropertyChanging lets the state manager record it before the store.
                    // ReportPropertyChanged then reports the property as changed only after the
                    // new value is in place.
                    OngameIdChanging(value);
                    ReportPropertyChanging("gameId");
                    // For value types SetValidValue hands the value back unchanged, which keeps
                    // every setter in the same shape.
                    _gameId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("gameId");
                    OngameIdChanged();
                }
            }
        }
        private int _gameId;
        /// <summary>
        /// Partial methods without a body compile away entirely unless another part of this partial
        /// class implements them.
        /// </summary>
        partial void OngameIdChanging(int value);
        partial void OngameIdChanged();
        
        /// <summary>
        /// Scalar key of the related gameTypes row, the value that the gameType navigation property
        /// below stands for.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int gameTypeId
        {
            get
            {
                return _gameTypeId;
            }
            set
            {
                // Unlike the key setter there is no equality check here, so assigning the current
                // value still runs both hooks and both change reports.
                OngameTypeIdChanging(value);
                ReportPropertyChanging("gameTypeId");
                _gameTypeId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("gameTypeId");
                OngameTypeIdChanged();
            }
        }
        private int _gameTypeId;
        partial void OngameTypeIdChanging(int value);
        partial void OngameTypeIdChanged();
        
        /// <summary>
        /// Null while no finish time is stored; IsNullable=true lets the column hold NULL.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> gameFinishedAt
        {
            get
            {
                return _gameFinishedAt;
            }
            set
            {
                OngameFinishedAtChanging(value);
                ReportPropertyChanging("gameFinishedAt");
                _gameFinishedAt = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("gameFinishedAt");
                OngameFinishedAtChanged();
            }
        }
        private Nullable<global::System.DateTime> _gameFinishedAt;
        partial void OngameFinishedAtChanging(Nullable<global::System.DateTime> value);
        partial void OngameFinishedAtChanged();
        
        /// <summary>
        /// Scalar key of the owning user, matching the user navigation property below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int userId
        {
            get
            {
                return _userId;
            }
            set
            {
                OnuserIdChanging(value);
                ReportPropertyChanging("userId");
                _userId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("userId");
                OnuserIdChanged();
            }
        }
        private int _userId;
        partial void OnuserIdChanging(int value);
        partial void OnuserIdChanged();
        
        /// <summary>
        /// Nullable, so a game row can exist before any score is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> score
        {
            get
            {
                return _score;
            }
            set
            {
                OnscoreChanging(value);
                ReportPropertyChanging("score");
                _score = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("score");
                OnscoreChanged();
            }
        }
        private Nullable<int> _score;
        partial void OnscoreChanging(Nullable<int> value);
        partial void OnscoreChanged();
        
        /// <summary>
        /// Not nullable, so if it is never assigned it holds DateTime's default value. Creategame
        /// therefore takes it as an argument.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime gameCreatedAt
        {
            get
            {
                return _gameCreatedAt;
            }
            set
            {
                OngameCreatedAtChanging(value);
                ReportPropertyChanging("gameCreatedAt");
                _gameCreatedAt = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("gameCreatedAt");
                OngameCreatedAtChanged();
            }
        }
        private global::System.DateTime _gameCreatedAt;
        partial void OngameCreatedAtChanging(global::System.DateTime value);
        partial void OngameCreatedAtChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Left out of XML and SOAP serialization but kept as a data member. The getter returns the
        /// Value of the related reference, and with lazy loading on that triggers a database load
        /// on first access.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("brazilFootballGameModel", "FK__games__gameTypeI__1FCDBCEB", "gameTypes")]
        public gameType gameType
        {
            get
            {
                // Both strings must match the model exactly. The first is the qualified
                // relationship name; "gameTypes" is the target role name, not the entity set.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<gameType>("brazilFootballGameModel.FK__games__gameTypeI__1FCDBCEB", "gameTypes").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<gameType>("brazilFootballGameModel.FK__games__gameTypeI__1FCDBCEB", "gameTypes").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, so callers can check IsLoaded or call Load
        /// explicitly instead of relying on lazy loading.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<gameType> gameTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<gameType>("brazilFootballGameModel.FK__games__gameTypeI__1FCDBCEB", "gameTypes");
            }
            set
            {
                // Assigning null is ignored rather than clearing the reference. A non-null value
                // goes through InitializeRelatedReference instead of a plain Value assignment.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<gameType>("brazilFootballGameModel.FK__games__gameTypeI__1FCDBCEB", "gameTypes", value);
                }
            }
        }

        /// <summary>
        /// Same pattern as gameType, for the owning user over the userId relationship.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("brazilFootballGameModel", "FK__games__userId__20C1E124", "users")]
        public user user
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<user>("brazilFootballGameModel.FK__games__userId__20C1E124", "users").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<user>("brazilFootballGameModel.FK__games__userId__20C1E124", "users").Value = value;
            }
        }
        /// <summary>
        /// Reference form of user, with the same null rule as gameTypeReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<user> userReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<user>("brazilFootballGameModel.FK__games__userId__20C1E124", "users");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<user>("brazilFootballGameModel.FK__games__userId__20C1E124", "users", value);
                }
            }
        }

        #endregion

    
    }
}
