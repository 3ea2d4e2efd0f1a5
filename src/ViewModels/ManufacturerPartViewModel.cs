/*
 * Presents one manufacturer part for display, turning stored stock, price, risk and rank values
 * into text, attention levels and tooltips. Computed properties such as TotalStock, DisplayPrice
 * and Rank are rebuilt on every read from plain auto-properties, which raise no change
 * notification themselves. Setting ProductPictureUrl or DatasheetUrl also derives the matching URI
 * and tooltip. The commands open the part page or the datasheet, and subclasses may override the
 * virtual rank, stock and supply-info members.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views.Helpers;

namespace Melnotro.SupplyChain.Views.ViewModels
{
	public class ManufacturerPartViewModel :NotifyPropertyChangedBase
	{
		public virtual bool CanEditRank { get; set; } = true;

		public ManufacturerPartViewModel()
		{
			NavigateToDatasheetCommand = new SimpleCommand(NavigateToDatasheet, CanNavigateToDatasheet, false);
			NavigateToPartCommand = new SimpleCommand(NavigateToPart);
			ShowSpnLinks = true;
		}
		/// <summary>
		/// Read from Application.Current when the type is first used, so a WPF application must
		/// exist by then; it is used to raise picture changes on the UI thread.
		/// </summary>
		private static readonly Dispatcher Dispatcher = Application.Current.Dispatcher;

		public string ManufacturerName { get; set; }
		public string MPN { get; set; }

		public string PartNoText
		{
			get { return ManufacturerName + " " + MPN; }
		}

		public string Description { get; set; }

		public LifecycleStatusViewModel LifecycleStatus { get; protected set;  }
		public int TotalStockValue { get; set; }

		public virtual int RequiredQuantity { get; set; }

		public virtual AttentionedValue TotalStock
		{
			get
			{
				var totalStockTooltip = $"Minimum available stock {Extensions.FormatQuantity(TotalStockValue)}";
				// Critical when stock is below the required quantity or is zero. For example,
				// stock 50 with 100 required gives Critical and a tooltip that also names the 100
				// required; stock 0 is Critical even when nothing is required.
				AttentionLevel attention = TotalStockValue < RequiredQuantity || TotalStockValue == 0
					? AttentionLevel.Critical
					: AttentionLevel.Good;

				if (RequiredQuantity > 0)
				{
					totalStockTooltip += $", {Extensions.FormatQuantity(RequiredQuantity)} pcs. required.";
				}

				return new AttentionedValue(Extensions.FormatQuantityK(TotalStockValue), attention, totalStockTooltip);
			}
		}
		public MoneyValue? PriceValue { get; set; }

		public virtual AttentionedValue DisplayPrice
		{
			get
			{
				// A missing price and a zero or negative amount both show "-" as Critical.
				if (PriceValue != null)
				{
					if (PriceValue.Value.Amount > 0) {
						return new AttentionedValue(PriceValue.Value.Format(), AttentionLevel.Good);
					}
				}

				return new AttentionedValue("-", AttentionLevel.Critical, "No price");
			}
		}

		public RiskLevel SupplyChainRisk { get; set; }
		public string SupplyChainRiskText
		{
			get
			{
				switch (SupplyChainRisk)
				{
					case RiskLevel.Low:
						// Low risk yields an empty string, so no risk text is shown.
						return "";
					case RiskLevel.Medium:
						return "Warning";
					case RiskLevel.High:
						return "Critical Risk";
					default:
						return "Unknown risk level";
				}
			}
		}

		public string SupplyChainRiskComment { get; set; }

		protected virtual int UserRank { get; set; }
		protected virtual int SystemRank { get; set; }

		/// <summary>
		/// Any positive UserRank takes precedence, while zero or less falls back to SystemRank;
		/// Rank and CanClearRank use the same test.
		/// </summary>
		public virtual RankMode RankMode
		{
			get { return UserRank > 0 ? RankMode.User : RankMode.System; }
		}

		private string productPictureUrl;
		public string ProductPictureUrl
		{
			get { return productPictureUrl; }
			protected set
			{
				// Runs only when Set returns true. An unparsable or relative URL leaves
				// ProductPictureUri null, and the tooltip is built from that URI.
				if (Set(ref productPictureUrl, value))
				{
					Uri pictureUri;
					Uri.TryCreate(value, UriKind.Absolute, out pictureUri);

					ProductPictureUri = pictureUri;
					ProductPictureToolTip = DatasheetTooltipHelper.GetTooltip(pictureUri);
					RaisePropertyChanged(nameof(ProductPictureUri));
					RaisePropertyChanged(nameof(ProductPictureToolTip));
				}
			}
		}
		public Uri ProductPictureUri { get; private set; }
		/// <summary>
		/// The callback passed in raises a change for ProductPicture on the UI dispatcher, so
		/// bindings read this getter again.
		/// </summary>
		public ImageSource ProductPicture => CachedImages.FromUrlAsync(ProductPictureUri, ()=>
		{
			Dispatcher.Invoke(() =>
			{
				OnPropertyChanged(nameof(ProductPicture));
			});
		});
		public string ProductPictureToolTip { get; private set; }

		public SimpleCommand NavigateToPartCommand { get; }
		public SimpleCommand NavigateToDatasheetCommand { get; }

		private string datasheetUrl;
		public string DatasheetUrl
		{
			get => datasheetUrl;
			protected set
			{
				// The tooltip is updated only for a non-null value that parses as an absolute URI;
				// otherwise it keeps its previous text.
				if (Set(ref datasheetUrl, value) && value != null)
				{
					if (Uri.TryCreate(value, UriKind.Absolute, out var uri))
					{
						DatasheetToolTip = DatasheetTooltipHelper.GetTooltip(uri);
					}
				}
			}
		}

		private string datasheetToolTip;
		public string DatasheetToolTip
		{
			get { return datasheetToolTip; }
			set { this.Set(ref datasheetToolTip, value); }
		}

		public ICommand ShowSupplyChainCommand { get; }


		public int SolutionCount { get; set; }

		public virtual bool IsSupplyInfoShown { get; set; }

		public virtual bool CanShowSupplyInfo
		{
			get { return true; }
		}

		public virtual int Rank
		{
			get { return UserRank > 0 ? UserRank : SystemRank; }
			// Setting writes UserRank only, so setting 0 makes Rank show SystemRank again.
			set { UserRank = value; }
		}

		public virtual bool CanClearRank
		{
			get { return UserRank > 0; }
		}

		public string StarTooltip
		{
			get
			{
				if (RankMode == RankMode.System)
				{
					return $"System rank is {Rank} stars.\nClick to setup User rank.";
				}
				return "Click to set user rank.";
			}
		}

		public string RankTooltip
		{
			get
			{
				if (!CanEditRank)
				{
					return "Change rank is impossible here. Please edit the component to change it";
				}
				return null;
			}
		}

		private bool showSpnLinks;

		public bool ShowSpnLinks
		{
			get => showSpnLinks;
			set => Set(ref showSpnLinks, value);
		}

		private void NavigateToPart()
		{
			UriUtils.NavigateUrl(OctopartApi.GetOctopartUrl(ManufacturerName, MPN));
		}


		private void NavigateToDatasheet()
		{
			UriUtils.NavigateUrl(DatasheetUrl);
		}

		private bool CanNavigateToDatasheet()
		{
			return !string.IsNullOrEmpty(DatasheetUrl);
		}

		public ExtraParametersViewModel Parameters { get; set; }
	}
}
