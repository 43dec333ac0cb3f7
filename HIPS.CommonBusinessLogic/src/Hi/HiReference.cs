/*
 * Loads the HI code-system lists used to fill address, sex and country choices in the UI. Each
 * method creates a new data-access object for one code table and returns all of that table's rows
 * for the Hi code system, typed as the method's Hi class. The calls share no state and can be made
 * in any order.
 */
using System.Collections.Generic;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Hi;
using HIPS.PcehrDataStore.DataAccess;

namespace HIPS.CommonBusinessLogic.Hi
{
    public class HiReference
    {
        #region HIPS customized AddressPart classes for UI binding

        public List<HiCountry> GetHiCountries()
        {
            // The enum member is converted with ToString(), so the lookup receives the text "Hi"
            // as the code system name, not the enum's numeric value.
            return new CountryCodeDl().GetAll<HiCountry>(CodeSystemCode.Hi.ToString());
        }

        public List<HiLevelType> GetHiLevelTypes()
        {
            return new LevelTypeCodeDl().GetAll<HiLevelType>(CodeSystemCode.Hi.ToString());
        }

        public List<HiPostalDeliveryType> GetHiPostalDeliveryTypes()
        {
            return new PostalDeliveryTypeCodeDl().GetAll<HiPostalDeliveryType>(CodeSystemCode.Hi.ToString());
        }

        public List<HiSex> GetHiSexes()
        {
            return new SexCodeDl().GetAll<HiSex>(CodeSystemCode.Hi.ToString());
        }

        public List<HiState> GetHiStates()
        {
            return new StateCodeDl().GetAll<HiState>(CodeSystemCode.Hi.ToString());
        }

        public List<HiStreetSuffixType> GetHiStreetSuffixTypes()
        {
            return new StreetSuffixTypeCodeDl().GetAll<HiStreetSuffixType>(CodeSystemCode.Hi.ToString());
        }

        public List<HiStreetType> GetHiStreetTypes()
        {
            return new StreetTypeCodeDl().GetAll<HiStreetType>(CodeSystemCode.Hi.ToString());
        }

        public List<HiUnitType> GetHiUnitTypes()
        {
            return new UnitTypeCodeDl().GetAll<HiUnitType>(CodeSystemCode.Hi.ToString());
        }
        #endregion
    }
}
