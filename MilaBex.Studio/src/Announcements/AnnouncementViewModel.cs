/*
 * Exposes the announcement article list to the UI by wrapping each model article in an
 * ArticleViewModel and raising change notifications for bindings. Articles are fetched when the
 * view model is built and again on every language change. The language-change handler sits on a
 * static event but holds only a weak reference, so a discarded view model unsubscribes itself on
 * the next change. Opening the detail view marks articles as read, and Save persists those flags
 * through the model.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using Mux.Markup;
using UnityEngine;
using VRoid.App.Announcements;
using MilaBex.UI;
using MilaBex.UI.Messages;

namespace MilaBex.Studio.Announcements
{
	public sealed class AnnouncementViewModel : ViewModelBase
	{
		/// <summary>
		/// Supplies article data and read flags, and must exist before the first UpdateArticles
		/// call because both callbacks read it.
		/// </summary>
		private readonly AnnouncementModel _model;

		/// <summary>
		/// お知らせ記事一覧
		/// </summary>
		public ImmutableArray<ArticleViewModel> Articles { get; private set; }

		/// <summary>
		/// お知らせ記事一覧の表示に失敗したかどうかのフラグ
		/// </summary>
		public bool HasError { get; private set; }

		/// <summary>
		/// 新着の記事があるかどうかのフラグ
		/// </summary>
		public bool HasNewAnnouncement => this.Articles.Any(a => a.IsNew);

		/// <summary>
		/// お知らせ詳細が表示中かどうかのフラグ
		/// </summary>
		public bool ShowAnnouncement { get; private set; }

		public AnnouncementViewModel(BindableResources resources) : base(resources)
		{
			// Set to Empty rather than left as default, because a default ImmutableArray throws
			// when HasNewAnnouncement enumerates it.
			this.Articles = ImmutableArray<ArticleViewModel>.Empty;
			this.HasError = false;
			this._model = new AnnouncementModel();

			RegisterOnLanguageChange(new WeakReference<AnnouncementViewModel>(this));

			this.UpdateArticles();
		}

		/// <summary>
		/// お知らせ詳細を表示する
		/// <see cref="ShowAnnouncement"/>と<see cref="ViewModelBase.INotifyPropertyChanged.PropertyChanged"/>が更新されます
		/// </summary>
		public void OpenAnnouncement()
		{
			this.ShowAnnouncement = true;
			// Marking articles as read when the detail opens also re-notifies HasNewAnnouncement,
			// so a new-article indicator can clear.
			this.ClearNewArticleFlags();

			this.OnPropertyChanged(nameof(this.ShowAnnouncement));
		}

		/// <summary>
		/// お知らせ詳細を非表示にする
		/// <see cref="ShowAnnouncement"/>と<see cref="ViewModelBase.INotifyPropertyChanged.PropertyChanged"/>が更新されます
		/// </summary>
		public void CloseAnnouncement()
		{
			this.ShowAnnouncement = false;

			this.OnPropertyChanged(nameof(this.ShowAnnouncement));
		}

		/// <summary>
		/// 新着かどうかなどのフラグを保存する
		/// </summary>
		public void Save()
		{
			this._model.Store();
		}

		/// <summary>
		/// 記事一覧を更新する
		/// <see cref="Articles"/>と<see cref="ViewModelBase.INotifyPropertyChanged.PropertyChanged"/>が更新されます
		/// </summary>
		public void UpdateArticles()
		{
			// Only two cultures are requested: Japanese when the language code is exactly "ja",
			// and English for every other language.
			var culture = this.Messages.Translation.CrowdinLanguageCode == "ja" ? "ja" : "en";

			this._model.UpdateArticles(culture,
			                           () =>
			                           {
				                           // Success callback: the builder is presized to the
				                           // model's article count, and each model article is
				                           // wrapped together with this view model.
				                           var builder = ImmutableArray.CreateBuilder<ArticleViewModel>(this._model.Articles.Length);
				                           foreach (var m in this._model.Articles)
				                           {
					                           builder.Add(new ArticleViewModel(m, this));
				                           }

				                           this.HasError = false;
				                           this.OnPropertyChanged(nameof(this.HasError));
				
				                           this.Articles = builder.ToImmutable();
				                           this.OnPropertyChanged(nameof(this.Articles));
				                           // HasNewAnnouncement is computed from Articles, so it
				                           // has to be notified whenever Articles is replaced.
				                           this.OnPropertyChanged(nameof(this.HasNewAnnouncement));
			                           },
			                           e =>
			                           {
				                           // Failure callback: the list is emptied so that
				                           // articles from an earlier fetch do not remain, and
				                           // then the error flag is raised.
				                           this.Articles = ImmutableArray<ArticleViewModel>.Empty;
				                           this.OnPropertyChanged(nameof(this.Articles));
				                           this.OnPropertyChanged(nameof(this.HasNewAnnouncement));

				                           this.HasError = true;
				                           this.OnPropertyChanged(nameof(this.HasError));

				                           // The callback may receive no exception, in which case
				                           // only the error flag is set.
				                           if (e != null)
				                           {
					                           Debug.LogException(e);
				                           }
			                           });
		}

		/// <summary>
		/// Messagesの言語が変わった時に記事を再取得する
		/// </summary>
		private static void RegisterOnLanguageChange(WeakReference<AnnouncementViewModel> weakSelf)
		{
			void OnLanguageChange()
			{
				if (weakSelf.TryGetTarget(out var self))
				{
					self.UpdateArticles();
				}
				else
				{
					// Once the view model has been collected, the handler removes itself from the
					// static event.
					Messages.OnMessagesLanguageChange -= OnLanguageChange;
				}
			}

			Messages.OnMessagesLanguageChange += OnLanguageChange;
		}

		/// <summary>
		/// 記事をすべて既読としてマークする
		/// </summary>
		private void ClearNewArticleFlags()
		{
			this._model.ClearNewArticleFlags();
			this.OnPropertyChanged(nameof(this.HasNewAnnouncement));
		}
	}
}
