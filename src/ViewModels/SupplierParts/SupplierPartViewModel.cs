/*
 * Builds the supplier offers shown for a manufacturer part. Each SupplierPartViewModel exposes
 * fields of a SupplierLinkPresentation, a display name for its provider, a command that opens the
 * supplier page and a list of price-break items. The list is cut to PriceBreakShortListLength
 * entries, ending in a command item that expands it. The expanded list ends in a command item that
 * shortens it again. SupplierPartListViewModel only holds the list it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.Properties;
using PriceBreak = Melnotro.Edp.SupplyChain.Contracts.Dto.PriceBreak;

namespace Melnotro.SupplyChain.Views.ViewModels.SupplierParts
{
	/// <summary>
	/// A price-break entry that acts as a button inside the same list; it has only a title, so
	/// Quantity and Price stay 0.
	/// </summary>
	public class PriceBreakCommandItemViewModel : PriceBreakViewModel
	{
		public ICommand Command { get; }

		public PriceBreakCommandItemViewModel(string title, Action commandAction) : base(title)
		{
			Command = new SimpleCommand(commandAction);
		}
	}

	public class PriceBreakViewModel
	{
		public string Title { get; }
		public int Quantity { get;}

		public decimal Price { get; }

		public PriceBreakViewModel(string title)
		{
			Title = title;
		}

		public PriceBreakViewModel(int quantity, decimal price, string title):this(title)
		{
			Quantity = quantity;
			Price = price;
		}
	}

	public class SupplierPartListViewModel :NotifyPropertyChangedBase
	{
		public SupplierPartListViewModel(List<SupplierPartViewModel> supplierParts)
		{
			SupplierParts = supplierParts;
		}

		public List<SupplierPartViewModel> SupplierParts { get; }
	}

	public class SupplierPartViewModel :NotifyPropertyChangedBase
	{
		public SupplierLinkPresentation Data { get; }

		public ManufacturerPart PartData { get; }

		public string SupplierName => Data.Source.SupplierName;
		public string SupplierPartNoText => Data.Source.SupplierPartNumber;

		public string SupplierPartUrl => Data.Source.SupplierUrl;

		public SupplierLinkAttentionedValue OverallStatus => Data.OverallStatus;

		public ObservableCollectionEx<PriceBreakViewModel> PriceBreaks { get; } = new ObservableCollectionEx<PriceBreakViewModel>();

		public ICommand NavigateToSupplierPartCommand { get; }

		public int PriceBreakShortListLength { get; private set; }
		private IList<PriceBreak> PriceBreaksSource { get;  }

		public PartProviderType ProviderType { get; private set; }

		public string PartSourceDisplayName { get; private set; }

		public virtual bool IsSelected { get; set ; }

		public SupplierPartViewModel(SupplierLinkPresentation data, ManufacturerPart partData, PartProviderType partProviderType, int priceBreakShortListLength)
		{
			Data = data;
			PriceBreakShortListLength = priceBreakShortListLength;
			PriceBreaksSource = data.ConvertedPriceBreaks;
			ProviderType = partProviderType;
			PartData = partData;
			PartSourceDisplayName = GetPartSourceDisplayName(partProviderType, partData);

			// PriceBreakShortListLength and PriceBreaksSource are assigned above because
			// UpdatePriceBreaks reads them; with no converted price breaks, PriceBreaks stays
			// empty.
			if (PriceBreaksSource != null)
			{
				UpdatePriceBreaks(true);
			}

			NavigateToSupplierPartCommand = new SimpleCommand(GoToSupplierPartUrl, CanGoToSupplierPartUrl);
		}

		private static string GetPartSourceDisplayName(PartProviderType partProviderType, ManufacturerPart partData)
		{
			switch (partProviderType)
			{
				case PartProviderType.Local:
					// Local parts show their own source name, or the catalog name when that name
					// is null or empty.
					return string.IsNullOrEmpty(partData.PartSourceName)? Strings.PartCatalogProviderDisplayName : partData.PartSourceName;
				case PartProviderType.MelnotroParts:
					return Strings.MelnotroPartsProviderDisplayName;
				default:
					return Strings.UnknownProviderDisplayName;
			}
		}

		private void UpdatePriceBreaks(bool makeShortList)
		{
			var maxLength = PriceBreakShortListLength;
			// Each title is the quantity, " @ " and the price formatted with its currency sign.
			var priceBreaks = PriceBreaksSource.Select(item =>
				new PriceBreakViewModel(
					item.Quantity, item.Price,
					$"{item.Quantity} @ {Extensions.FormatWithCurrencySign(Convert.ToDouble(item.Price), item.Currency)}"
				)
			).ToList();

			// For example, a short length of 4 with 6 breaks shows the first 3 plus "Show more",
			// and expanding shows all 6 plus "Show less". With 4 or fewer breaks, neither item is
			// added.
			if (makeShortList && priceBreaks.Count > maxLength)
			{
				priceBreaks = priceBreaks.Take(maxLength - 1).ToList();
				priceBreaks.Add(new PriceBreakCommandItemViewModel("Show more", () => UpdatePriceBreaks(false)));
			}
			else if (!makeShortList && priceBreaks.Count > maxLength)
			{
				priceBreaks.Add(new PriceBreakCommandItemViewModel("Show less", () => UpdatePriceBreaks(true)));
			}

			// The contents are replaced while the PriceBreaks instance stays the same, since the
			// property has no setter.
			PriceBreaks.ReplaceAll(priceBreaks);
		}

		private void GoToSupplierPartUrl()
		{
			UriUtils.NavigateUrl(SupplierPartUrl);
		}

		/// <summary>
		/// Disables the navigate command when the supplier URL is null or empty.
		/// </summary>
		private bool CanGoToSupplierPartUrl()
		{
			return !string.IsNullOrEmpty(SupplierPartUrl);
		}
	}
}
