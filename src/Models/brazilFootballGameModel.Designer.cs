using System;
using System.ComponentModel;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
[assembly: EdmSchemaAttribute()]
#region EDM Relationship Metadata

[assembly: EdmRelationshipAttribute("brazilFootballGameModel", "FK__games__gameTypeI__1FCDBCEB", "gameTypes", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(BrazilFootballGameDomainModel.Models.gameType), "games", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(BrazilFootballGameDomainModel.Models.game), true)]
[assembly: EdmRelationshipAttribute("brazilFootballGameModel", "FK__games__userId__20C1E124", "users", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(BrazilFootballGameDomainModel.Models.user), "games", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(BrazilFootballGameDomainModel.Models.game), true)]
[assembly: EdmRelationshipAttribute("brazilFootballGameModel", "FK__prizeLimi__prize__0DAF0CB0", "prizes", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(BrazilFootballGameDomainModel.Models.prize), "prizeLimits", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(BrazilFootballGameDomainModel.Models.prizeLimit), true)]
[assembly: EdmRelationshipAttribute("brazilFootballGameModel", "FK__prizeRede__prize__164452B1", "prize", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(BrazilFootballGameDomainModel.Models.prize), "prizeRedeem", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(BrazilFootballGameDomainModel.Models.prizeRedeem), true)]
[assembly: EdmRelationshipAttribute("brazilFootballGameModel", "FK__prizeRede__userI__173876EA", "user", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(BrazilFootballGameDomainModel.Models.user), "prizeRedeem", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(BrazilFootballGameDomainModel.Models.prizeRedeem), true)]
[assembly: EdmRelationshipAttribute("brazilFootballGameModel", "FK__prizes__prizeTyp__08EA5793", "prizeTypes", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(BrazilFootballGameDomainModel.Models.prizeType), "prizes", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(BrazilFootballGameDomainModel.Models.prize), true)]

#endregion

namespace BrazilFootballGameDomainModel.Models
{
	#region Entities
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="brazilFootballGameModel", Name="prize")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class prize : EntityObject
	{
		#region Factory Method

		/// <summary>
		/// Create a new prize object.
		/// </summary>
		/// <param name="prizeId">Initial value of the prizeId property.</param>
		/// <param name="prizeName">Initial value of the prizeName property.</param>
		/// <param name="prizeTypeId">Initial value of the prizeTypeId property.</param>
		/// <param name="points">Initial value of the points property.</param>
		/// <param name="coupons">Initial value of the coupons property.</param>
		public static prize Createprize(global::System.Int32 prizeId, global::System.String prizeName, global::System.Int32 prizeTypeId, global::System.Int32 points, global::System.Int32 coupons)
		{
			prize prize = new prize();
			prize.prizeId = prizeId;
			prize.prizeName = prizeName;
			prize.prizeTypeId = prizeTypeId;
			prize.points = points;
			prize.coupons = coupons;
			return prize;
		}
		#endregion
				#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 prizeId
		{
			get
			{
				return _prizeId;
			}
			set
			{
				if (_prizeId != value)
				{
					OnprizeIdChanging(value);
					ReportPropertyChanging("prizeId");
					_prizeId = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("prizeId");
					OnprizeIdChanged();
				}
			}
		}
		private global::System.Int32 _prizeId;
		partial void OnprizeIdChanging(global::System.Int32 value);
		partial void OnprizeIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.String prizeName
		{
			get
			{
				return _prizeName;
			}
			set
			{
				OnprizeNameChanging(value);
				ReportPropertyChanging("prizeName");
				_prizeName = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("prizeName");
				OnprizeNameChanged();
			}
		}
		private global::System.String _prizeName;
		partial void OnprizeNameChanging(global::System.String value);
		partial void OnprizeNameChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String prizeDescription
		{
			get
			{
				return _prizeDescription;
			}
			set
			{
				OnprizeDescriptionChanging(value);
				ReportPropertyChanging("prizeDescription");
				_prizeDescription = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("prizeDescription");
				OnprizeDescriptionChanged();
			}
		}
		private global::System.String _prizeDescription;
		partial void OnprizeDescriptionChanging(global::System.String value);
		partial void OnprizeDescriptionChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String prizeImageUrl
		{
			get
			{
				return _prizeImageUrl;
			}
			set
			{
				OnprizeImageUrlChanging(value);
				ReportPropertyChanging("prizeImageUrl");
				_prizeImageUrl = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("prizeImageUrl");
				OnprizeImageUrlChanged();
			}
		}
		private global::System.String _prizeImageUrl;
		partial void OnprizeImageUrlChanging(global::System.String value);
		partial void OnprizeImageUrlChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 prizeTypeId
		{
			get
			{
				return _prizeTypeId;
			}
			set
			{
				OnprizeTypeIdChanging(value);
				ReportPropertyChanging("prizeTypeId");
				_prizeTypeId = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("prizeTypeId");
				OnprizeTypeIdChanged();
			}
		}
		private global::System.Int32 _prizeTypeId;
		partial void OnprizeTypeIdChanging(global::System.Int32 value);
		partial void OnprizeTypeIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 points
		{
			get
			{
				return _points;
			}
			set
			{
				OnpointsChanging(value);
				ReportPropertyChanging("points");
				_points = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("points");
				OnpointsChanged();
			}
		}
		private global::System.Int32 _points;
		partial void OnpointsChanging(global::System.Int32 value);
		partial void OnpointsChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 coupons
		{
			get
			{
				return _coupons;
			}
			set
			{
				OncouponsChanging(value);
				ReportPropertyChanging("coupons");
				_coupons = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("coupons");
				OncouponsChanged();
			}
		}
		private global::System.Int32 _coupons;
		partial void OncouponsChanging(global::System.Int32 value);
		partial void OncouponsChanged();
		#endregion

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("brazilFootballGameModel", "FK__prizeLimi__prize__0DAF0CB0", "prizeLimits")]
		public EntityCollection<prizeLimit> prizeLimits
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<prizeLimit>("brazilFootballGameModel.FK__prizeLimi__prize__0DAF0CB0", "prizeLimits");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<prizeLimit>("brazilFootballGameModel.FK__prizeLimi__prize__0DAF0CB0", "prizeLimits", value);
				}
			}
		}

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("brazilFootballGameModel", "FK__prizes__prizeTyp__08EA5793", "prizeTypes")]
		public prizeType prizeType
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<prizeType>("brazilFootballGameModel.FK__prizes__prizeTyp__08EA5793", "prizeTypes").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<prizeType>("brazilFootballGameModel.FK__prizes__prizeTyp__08EA5793", "prizeTypes").Value = value;
			}
		}
		/// <summary>
		/// Deprecated Method for adding a new object to the prizeType EntityReference. Please use the navigation property instead.
		/// </summary>
		[DataMemberAttribute()]
		[BrowsableAttribute(false)]
		public EntityReference<prizeType> prizeTypeReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<prizeType>("brazilFootballGameModel.FK__prizes__prizeTyp__08EA5793", "prizeTypes");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<prizeType>("brazilFootballGameModel.FK__prizes__prizeTyp__08EA5793", "prizeTypes", value);
				}
			}
		}

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("brazilFootballGameModel", "FK__prizeRede__prize__164452B1", "prizeRedeem")]
		public EntityCollection<prizeRedeem> prizeRedeems
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<prizeRedeem>("brazilFootballGameModel.FK__prizeRede__prize__164452B1", "prizeRedeem");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<prizeRedeem>("brazilFootballGameModel.FK__prizeRede__prize__164452B1", "prizeRedeem", value);
				}
			}
		}
	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="brazilFootballGameModel", Name="prizeLimit")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class prizeLimit : EntityObject
	{
		#region Factory Method

		/// <summary>
		/// Create a new prizeLimit object.
		/// </summary>
		/// <param name="prizeLimitId">Initial value of the prizeLimitId property.</param>
		/// <param name="prizeId">Initial value of the prizeId property.</param>
		/// <param name="prizeLimitCount">Initial value of the prizeLimitCount property.</param>
		/// <param name="prizeLimitTypeId">Initial value of the prizeLimitTypeId property.</param>
		/// <param name="timePeriodTypeId">Initial value of the timePeriodTypeId property.</param>
		/// <param name="wonPrizeRate">Initial value of the wonPrizeRate property.</param>
		public static prizeLimit CreateprizeLimit(global::System.Int32 prizeLimitId, global::System.Int32 prizeId, global::System.Int32 prizeLimitCount, global::System.Int32 prizeLimitTypeId, global::System.Int32 timePeriodTypeId, global::System.Decimal wonPrizeRate)
		{
			prizeLimit prizeLimit = new prizeLimit();
			prizeLimit.prizeLimitId = prizeLimitId;
			prizeLimit.prizeId = prizeId;
			prizeLimit.prizeLimitCount = prizeLimitCount;
			prizeLimit.prizeLimitTypeId = prizeLimitTypeId;
			prizeLimit.timePeriodTypeId = timePeriodTypeId;
			prizeLimit.wonPrizeRate = wonPrizeRate;
			return prizeLimit;
		}
		#endregion
				#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 prizeLimitId
		{
			get
			{
				return _prizeLimitId;
			}
			set
			{
				if (_prizeLimitId != value)
				{
					OnprizeLimitIdChanging(value);
					ReportPropertyChanging("prizeLimitId");
					_prizeLimitId = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("prizeLimitId");
					OnprizeLimitIdChanged();
				}
			}
		}
		private global::System.Int32 _prizeLimitId;
		partial void OnprizeLimitIdChanging(global::System.Int32 value);
		partial void OnprizeLimitIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 prizeId
		{
			get
			{
				return _prizeId;
			}
			set
			{
				OnprizeIdChanging(value);
				ReportPropertyChanging("prizeId");
				_prizeId = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("prizeId");
				OnprizeIdChanged();
			}
		}
		private global::System.Int32 _prizeId;
		partial void OnprizeIdChanging(global::System.Int32 value);
		partial void OnprizeIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 prizeLimitCount
		{
			get
			{
				return _prizeLimitCount;
			}
			set
			{
				OnprizeLimitCountChanging(value);
				ReportPropertyChanging("prizeLimitCount");
				_prizeLimitCount = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("prizeLimitCount");
				OnprizeLimitCountChanged();
			}
		}
		private global::System.Int32 _prizeLimitCount;
		partial void OnprizeLimitCountChanging(global::System.Int32 value);
		partial void OnprizeLimitCountChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 prizeLimitTypeId
		{
			get
			{
				return _prizeLimitTypeId;
			}
			set
			{
				OnprizeLimitTypeIdChanging(value);
				ReportPropertyChanging("prizeLimitTypeId");
				_prizeLimitTypeId = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("prizeLimitTypeId");
				OnprizeLimitTypeIdChanged();
			}
		}
		private global::System.Int32 _prizeLimitTypeId;
		partial void OnprizeLimitTypeIdChanging(global::System.Int32 value);
		partial void OnprizeLimitTypeIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 timePeriodTypeId
		{
			get
			{
				return _timePeriodTypeId;
			}
			set
			{
				OntimePeriodTypeIdChanging(value);
				ReportPropertyChanging("timePeriodTypeId");
				_timePeriodTypeId = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("timePeriodTypeId");
				OntimePeriodTypeIdChanged();
			}
		}
		private global::System.Int32 _timePeriodTypeId;
		partial void OntimePeriodTypeIdChanging(global::System.Int32 value);
		partial void OntimePeriodTypeIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Decimal wonPrizeRate
		{
			get
			{
				return _wonPrizeRate;
			}
			set
			{
				OnwonPrizeRateChanging(value);
				ReportPropertyChanging("wonPrizeRate");
				_wonPrizeRate = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("wonPrizeRate");
				OnwonPrizeRateChanged();
			}
		}
		private global::System.Decimal _wonPrizeRate;
		partial void OnwonPrizeRateChanging(global::System.Decimal value);
		partial void OnwonPrizeRateChanged();
		#endregion

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("brazilFootballGameModel", "FK__prizeLimi__prize__0DAF0CB0", "prizes")]
		public prize prize
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<prize>("brazilFootballGameModel.FK__prizeLimi__prize__0DAF0CB0", "prizes").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<prize>("brazilFootballGameModel.FK__prizeLimi__prize__0DAF0CB0", "prizes").Value = value;
			}
		}
		/// <summary>
		/// Deprecated Method for adding a new object to the prize EntityReference. Please use the navigation property instead.
		/// </summary>
		[DataMemberAttribute()]
		[BrowsableAttribute(false)]
		public EntityReference<prize> prizeReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<prize>("brazilFootballGameModel.FK__prizeLimi__prize__0DAF0CB0", "prizes");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<prize>("brazilFootballGameModel.FK__prizeLimi__prize__0DAF0CB0", "prizes", value);
				}
			}
		}
	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="brazilFootballGameModel", Name="prizeRedeem")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class prizeRedeem : EntityObject
	{
		#region Factory Method

		/// <summary>
		/// Create a new prizeRedeem object.
		/// </summary>
		/// <param name="prizeRedeemId">Initial value of the prizeRedeemId property.</param>
		/// <param name="prizeRedeemedAt">Initial value of the prizeRedeemedAt property.</param>
		/// <param name="prizeId">Initial value of the prizeId property.</param>
		/// <param name="userId">Initial value of the userId property.</param>
		public static prizeRedeem CreateprizeRedeem(global::System.Int32 prizeRedeemId, global::System.DateTime prizeRedeemedAt, global::System.Int32 prizeId, global::System.Int32 userId)
		{
			prizeRedeem prizeRedeem = new prizeRedeem();
			prizeRedeem.prizeRedeemId = prizeRedeemId;
			prizeRedeem.prizeRedeemedAt = prizeRedeemedAt;
			prizeRedeem.prizeId = prizeId;
			prizeRedeem.userId = userId;
			return prizeRedeem;
		}
		#endregion
				#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 prizeRedeemId
		{
			get
			{
				return _prizeRedeemId;
			}
			set
			{
				if (_prizeRedeemId != value)
				{
					OnprizeRedeemIdChanging(value);
					ReportPropertyChanging("prizeRedeemId");
					_prizeRedeemId = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("prizeRedeemId");
					OnprizeRedeemIdChanged();
				}
			}
		}
		private global::System.Int32 _prizeRedeemId;
		partial void OnprizeRedeemIdChanging(global::System.Int32 value);
		partial void OnprizeRedeemIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.DateTime prizeRedeemedAt
		{
			get
			{
				return _prizeRedeemedAt;
			}
			set
			{
				OnprizeRedeemedAtChanging(value);
				ReportPropertyChanging("prizeRedeemedAt");
				_prizeRedeemedAt = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("prizeRedeemedAt");
				OnprizeRedeemedAtChanged();
			}
		}
		private global::System.DateTime _prizeRedeemedAt;
		partial void OnprizeRedeemedAtChanging(global::System.DateTime value);
		partial void OnprizeRedeemedAtChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 prizeId
		{
			get
			{
				return _prizeId;
			}
			set
			{
				OnprizeIdChanging(value);
				ReportPropertyChanging("prizeId");
				_prizeId = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("prizeId");
				OnprizeIdChanged();
			}
		}
		private global::System.Int32 _prizeId;
		partial void OnprizeIdChanging(global::System.Int32 value);
		partial void OnprizeIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 userId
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
		private global::System.Int32 _userId;
		partial void OnuserIdChanging(global::System.Int32 value);
		partial void OnuserIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String shippingAddress
		{
			get
			{
				return _shippingAddress;
			}
			set
			{
				OnshippingAddressChanging(value);
				ReportPropertyChanging("shippingAddress");
				_shippingAddress = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("shippingAddress");
				OnshippingAddressChanged();
			}
		}
		private global::System.String _shippingAddress;
		partial void OnshippingAddressChanging(global::System.String value);
		partial void OnshippingAddressChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String phoneNumber
		{
			get
			{
				return _phoneNumber;
			}
			set
			{
				OnphoneNumberChanging(value);
				ReportPropertyChanging("phoneNumber");
				_phoneNumber = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("phoneNumber");
				OnphoneNumberChanged();
			}
		}
		private global::System.String _phoneNumber;
		partial void OnphoneNumberChanging(global::System.String value);
		partial void OnphoneNumberChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String shipTo
		{
			get
			{
				return _shipTo;
			}
			set
			{
				OnshipToChanging(value);
				ReportPropertyChanging("shipTo");
				_shipTo = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("shipTo");
				OnshipToChanged();
			}
		}
		private global::System.String _shipTo;
		partial void OnshipToChanging(global::System.String value);
		partial void OnshipToChanged();
		#endregion

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("brazilFootballGameModel", "FK__prizeRede__userI__173876EA", "user")]
		public user user
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<user>("brazilFootballGameModel.FK__prizeRede__userI__173876EA", "user").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<user>("brazilFootballGameModel.FK__prizeRede__userI__173876EA", "user").Value = value;
			}
		}
		/// <summary>
		/// Deprecated Method for adding a new object to the user EntityReference. Please use the navigation property instead.
		/// </summary>
		[DataMemberAttribute()]
		[BrowsableAttribute(false)]
		public EntityReference<user> userReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<user>("brazilFootballGameModel.FK__prizeRede__userI__173876EA", "user");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<user>("brazilFootballGameModel.FK__prizeRede__userI__173876EA", "user", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("brazilFootballGameModel", "FK__prizeRede__prize__164452B1", "prize")]
		public prize prize
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<prize>("brazilFootballGameModel.FK__prizeRede__prize__164452B1", "prize").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<prize>("brazilFootballGameModel.FK__prizeRede__prize__164452B1", "prize").Value = value;
			}
		}
		/// <summary>
		/// Deprecated Method for adding a new object to the prize EntityReference. Please use the navigation property instead.
		/// </summary>
		[DataMemberAttribute()]
		[BrowsableAttribute(false)]
		public EntityReference<prize> prizeReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<prize>("brazilFootballGameModel.FK__prizeRede__prize__164452B1", "prize");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<prize>("brazilFootballGameModel.FK__prizeRede__prize__164452B1", "prize", value);
				}
			}
		}
	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="brazilFootballGameModel", Name="prizeType")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class prizeType : EntityObject
	{
		#region Factory Method

		/// <summary>
		/// Create a new prizeType object.
		/// </summary>
		/// <param name="prizeTypeId">Initial value of the prizeTypeId property.</param>
		/// <param name="prizeTypeName">Initial value of the prizeTypeName property.</param>
		public static prizeType CreateprizeType(global::System.Int32 prizeTypeId, global::System.String prizeTypeName)
		{
			prizeType prizeType = new prizeType();
			prizeType.prizeTypeId = prizeTypeId;
			prizeType.prizeTypeName = prizeTypeName;
			return prizeType;
		}
		#endregion
				#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 prizeTypeId
		{
			get
			{
				return _prizeTypeId;
			}
			set
			{
				if (_prizeTypeId != value)
				{
					OnprizeTypeIdChanging(value);
					ReportPropertyChanging("prizeTypeId");
					_prizeTypeId = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("prizeTypeId");
					OnprizeTypeIdChanged();
				}
			}
		}
		private global::System.Int32 _prizeTypeId;
		partial void OnprizeTypeIdChanging(global::System.Int32 value);
		partial void OnprizeTypeIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.String prizeTypeName
		{
			get
			{
				return _prizeTypeName;
			}
			set
			{
				OnprizeTypeNameChanging(value);
				ReportPropertyChanging("prizeTypeName");
				_prizeTypeName = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("prizeTypeName");
				OnprizeTypeNameChanged();
			}
		}
		private global::System.String _prizeTypeName;
		partial void OnprizeTypeNameChanging(global::System.String value);
		partial void OnprizeTypeNameChanged();
		#endregion

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("brazilFootballGameModel", "FK__prizes__prizeTyp__08EA5793", "prizes")]
		public EntityCollection<prize> prizes
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<prize>("brazilFootballGameModel.FK__prizes__prizeTyp__08EA5793", "prizes");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<prize>("brazilFootballGameModel.FK__prizes__prizeTyp__08EA5793", "prizes", value);
				}
			}
		}
	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="brazilFootballGameModel", Name="user")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class user : EntityObject
	{
		#region Factory Method

		/// <summary>
		/// Create a new user object.
		/// </summary>
		/// <param name="userId">Initial value of the userId property.</param>
		/// <param name="points">Initial value of the points property.</param>
		/// <param name="availableCoupons">Initial value of the availableCoupons property.</param>
		public static user Createuser(global::System.Int32 userId, global::System.Int32 points, global::System.Int32 availableCoupons)
		{
			user user = new user();
			user.userId = userId;
			user.points = points;
			user.availableCoupons = availableCoupons;
			return user;
		}
		#endregion
				#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 userId
		{
			get
			{
				return _userId;
			}
			set
			{
				if (_userId != value)
				{
					OnuserIdChanging(value);
					ReportPropertyChanging("userId");
					_userId = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("userId");
					OnuserIdChanged();
				}
			}
		}
		private global::System.Int32 _userId;
		partial void OnuserIdChanging(global::System.Int32 value);
		partial void OnuserIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 points
		{
			get
			{
				return _points;
			}
			set
			{
				OnpointsChanging(value);
				ReportPropertyChanging("points");
				_points = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("points");
				OnpointsChanged();
			}
		}
		private global::System.Int32 _points;
		partial void OnpointsChanging(global::System.Int32 value);
		partial void OnpointsChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String weiboUid
		{
			get
			{
				return _weiboUid;
			}
			set
			{
				OnweiboUidChanging(value);
				ReportPropertyChanging("weiboUid");
				_weiboUid = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("weiboUid");
				OnweiboUidChanged();
			}
		}
		private global::System.String _weiboUid;
		partial void OnweiboUidChanging(global::System.String value);
		partial void OnweiboUidChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String wechatOpenId
		{
			get
			{
				return _wechatOpenId;
			}
			set
			{
				OnwechatOpenIdChanging(value);
				ReportPropertyChanging("wechatOpenId");
				_wechatOpenId = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("wechatOpenId");
				OnwechatOpenIdChanged();
			}
		}
		private global::System.String _wechatOpenId;
		partial void OnwechatOpenIdChanging(global::System.String value);
		partial void OnwechatOpenIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String userName
		{
			get
			{
				return _userName;
			}
			set
			{
				OnuserNameChanging(value);
				ReportPropertyChanging("userName");
				_userName = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("userName");
				OnuserNameChanged();
			}
		}
		private global::System.String _userName;
		partial void OnuserNameChanging(global::System.String value);
		partial void OnuserNameChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String headImageUrl
		{
			get
			{
				return _headImageUrl;
			}
			set
			{
				OnheadImageUrlChanging(value);
				ReportPropertyChanging("headImageUrl");
				_headImageUrl = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("headImageUrl");
				OnheadImageUrlChanged();
			}
		}
		private global::System.String _headImageUrl;
		partial void OnheadImageUrlChanging(global::System.String value);
		partial void OnheadImageUrlChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 availableCoupons
		{
			get
			{
				return _availableCoupons;
			}
			set
			{
				OnavailableCouponsChanging(value);
				ReportPropertyChanging("availableCoupons");
				_availableCoupons = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("availableCoupons");
				OnavailableCouponsChanged();
			}
		}
		private global::System.Int32 _availableCoupons;
		partial void OnavailableCouponsChanging(global::System.Int32 value);
		partial void OnavailableCouponsChanged();
		#endregion

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("brazilFootballGameModel", "FK__games__userId__20C1E124", "games")]
		public EntityCollection<game> games
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<game>("brazilFootballGameModel.FK__games__userId__20C1E124", "games");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<game>("brazilFootballGameModel.FK__games__userId__20C1E124", "games", value);
				}
			}
		}

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("brazilFootballGameModel", "FK__prizeRede__userI__173876EA", "prizeRedeem")]
		public EntityCollection<prizeRedeem> prizeRedeems
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<prizeRedeem>("brazilFootballGameModel.FK__prizeRede__userI__173876EA", "prizeRedeem");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<prizeRedeem>("brazilFootballGameModel.FK__prizeRede__userI__173876EA", "prizeRedeem", value);
				}
			}
		}
	}
	#endregion
	
}
