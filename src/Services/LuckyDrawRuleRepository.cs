/*
 * Exposes a list of lucky draw rules. The list is taken from the PrizeLimitService singleton when
 * the repository is built and can be replaced through the setter.
 */
using System.Collections.Generic;
using BrazilFootballGameDomainModel.Values.Rules;
using BrazilFootballGameDomainModel.Helper;
using System.Data.SqlClient;

namespace BrazilFootballGameDomainModel.Services
{
	public class LuckyDrawRuleRepository
	{
		private List<ILuckyDrawRule> _luckyDrawRules;


		public List<ILuckyDrawRule> LuckyDrawRules 
		{
			get
			{
				return _luckyDrawRules;
			}
			set
			{
				// Replacing the list here changes only this repository's field.
				_luckyDrawRules = value;
			}
		}

		public LuckyDrawRuleRepository()
		{
			_luckyDrawRules = PrizeLimitService.Instance.LuckyDrawRules;
		}
	}
}
