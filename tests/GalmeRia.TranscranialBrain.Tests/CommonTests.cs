/*
 * Checks the enum list helpers on TreatStatuses and TransmissionType: display names and integer
 * values in declaration order, ToString giving the display name by default and the member name
 * when asked, and the members found in one value.
 */
using System.Linq;
using GalmeRia.TranscranialBrain.Common.Extensions;
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using Xunit;

namespace GalmeRia.TranscranialBrain.Tests
{
    public class CommonTests
    {
        [Fact]
        public void EnumLists_GiveDisplayNames_AndTheValuesSetInAValue()
        {
            // The default value only picks the enum type, and the list covers every member of
            // TreatStatuses.
            var statuses = default(TreatStatuses).GetEnumList().ToList();

            Assert.Equal(new[] { "Bekliyor", "Başladı", "Durduruldu", "Tamamlandı" }, statuses.Select(p => p.DisplayName));
            Assert.Equal(new[] { 0, 1, 2, 3 }, statuses.Select(p => p.Value));
            Assert.Equal("Başladı", statuses[1].ToString());
            Assert.Equal("Started", default(TreatStatuses).GetEnumList(false).ElementAt(1).ToString());
            // Expects the members contained in Stopped, which include Waiting alongside Stopped
            // itself.
            Assert.Equal(new[] { TreatStatuses.Waiting, TreatStatuses.Stopped }, TreatStatuses.Stopped.GetHasEnumList());
            Assert.Equal(new[] { "Direkt", "Üstel" }, TransmissionType.Exponential.GetHasExpandEnumList().Select(p => p.ToString()));
        }
    }
}
