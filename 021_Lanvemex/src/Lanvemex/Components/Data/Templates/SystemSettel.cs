namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The settings the basic-data template 78 reads its flags, lengths and keys from
    /// (<c>SystemSettel.SystemSettel...</c>, declared nowhere). The tree holds their values nowhere,
    /// so each is this tree's own plain default (0, false, an empty text or key), of the type its
    /// readers take.
    /// </summary>
    internal static class SystemSettel
    {
        internal static readonly bool SystemSettel59 = false;

        internal static readonly bool SystemSettel63 = false;

        internal static readonly double SystemSettel64 = 0.0;

        internal static readonly bool SystemSettel65 = false;

        internal static readonly double SystemSettel66 = 0.0;

        internal static readonly bool SystemSettel67 = false;

        internal static readonly double SystemSettel68 = 0.0;

        internal static readonly bool SystemSettel69 = false;

        internal static readonly double SystemSettel70 = 0.0;

        internal static readonly bool SystemSettel71 = false;

        internal static readonly double SystemSettel72 = 0.0;

        internal static readonly bool SystemSettel73 = false;

        internal static readonly double SystemSettel74 = 0.0;

        internal static readonly bool SystemSettel75 = false;

        internal static readonly double SystemSettel76 = 0.0;

        internal static readonly bool SystemSettel77 = false;

        internal static readonly double SystemSettel78 = 0.0;

        internal static readonly bool SystemSettel79 = false;

        internal static readonly double SystemSettel80 = 0.0;

        internal static readonly bool SystemSettel81 = false;

        internal static readonly double SystemSettel82 = 0.0;

        internal static readonly bool SystemSettel83 = false;

        internal static readonly double SystemSettel84 = 0.0;

        internal static readonly bool SystemSettel85 = false;

        internal static readonly double SystemSettel86 = 0.0;

        internal static readonly bool SystemSettel87 = false;

        internal static readonly double SystemSettel88 = 0.0;

        internal static readonly bool SystemSettel89 = false;

        internal static readonly double SystemSettel90 = 0.0;

        internal static readonly bool SystemSettel91 = false;

        internal static readonly double SystemSettel92 = 0.0;

        internal static readonly bool SystemSettel93 = false;

        internal static readonly double SystemSettel94 = 0.0;

        internal static readonly bool SystemSettel95 = false;

        internal static readonly double SystemSettel96 = 0.0;

        internal static readonly bool SystemSettel179 = false;

        internal static readonly bool SystemSettel180 = false;

        internal static readonly bool SystemSettel181 = false;

        internal static readonly double SystemSettel182 = 0.0;

        internal static readonly bool SystemSettel183 = false;

        internal static readonly double SystemSettel184 = 0.0;

        internal static readonly bool SystemSettel185 = false;

        internal static readonly bool SystemSettel186 = false;

        internal static readonly double SystemSettel187 = 0.0;

        internal static readonly bool SystemSettel188 = false;

        internal static readonly bool SystemSettel189 = false;

        internal static readonly double SystemSettel190 = 0.0;

        internal static readonly bool SystemSettel191 = false;

        internal static readonly bool SystemSettel192 = false;

        internal static readonly double SystemSettel193 = 0.0;

        internal static readonly bool SystemSettel194 = false;

        internal static readonly bool SystemSettel195 = false;

        internal static readonly double SystemSettel196 = 0.0;

        internal static readonly bool SystemSettel197 = false;

        internal static readonly bool SystemSettel198 = false;

        internal static readonly double SystemSettel199 = 0.0;

        internal static readonly bool SystemSettel200 = false;

        internal static readonly bool SystemSettel201 = false;

        internal static readonly double SystemSettel202 = 0.0;

        internal static readonly bool SystemSettel203 = false;

        internal static readonly bool SystemSettel204 = false;

        internal static readonly double SystemSettel205 = 0.0;

        internal static readonly bool SystemSettel206 = false;

        internal static readonly bool SystemSettel207 = false;

        internal static readonly double SystemSettel208 = 0.0;

        internal static readonly bool SystemSettel209 = false;

        internal static readonly bool SystemSettel210 = false;

        internal static readonly bool SystemSettel211 = false;

        internal static readonly bool SystemSettel212 = false;

        internal static readonly bool SystemSettel213 = false;

        internal static readonly bool SystemSettel214 = false;

        internal static readonly bool SystemSettel215 = false;

        internal static readonly bool SystemSettel216 = false;

        internal static readonly double SystemSettel217 = 0.0;

        internal static readonly bool SystemSettel218 = false;

        internal static readonly bool SystemSettel219 = false;

        internal static readonly bool SystemSettel220 = false;

        internal static readonly bool SystemSettel221 = false;

        internal static readonly bool SystemSettel222 = false;

        internal static readonly bool SystemSettel223 = false;

        internal static readonly bool SystemSettel224 = false;

        internal static readonly bool SystemSettel225 = false;

        internal static readonly bool SystemSettel226 = false;

        internal static readonly bool SystemSettel227 = false;

        internal static readonly double SystemSettel228 = 0.0;

        internal static readonly bool SystemSettel229 = false;

        internal static readonly bool SystemSettel230 = false;

        internal static readonly bool SystemSettel231 = false;

        internal static readonly bool SystemSettel232 = false;

        internal static readonly bool SystemSettel233 = false;

        internal static readonly bool SystemSettel234 = false;

        internal static readonly bool SystemSettel235 = false;

        internal static readonly double SystemSettel236 = 0.0;

        internal static readonly bool SystemSettel237 = false;

        internal static readonly bool SystemSettel238 = false;

        internal static readonly bool SystemSettel239 = false;

        internal static readonly bool SystemSettel240 = false;

        internal static readonly bool SystemSettel241 = false;

        internal static readonly double SystemSettel242 = 0.0;

        internal static readonly bool SystemSettel243 = false;

        internal static readonly bool SystemSettel244 = false;

        internal static readonly bool SystemSettel245 = false;

        internal static readonly bool SystemSettel246 = false;

        internal static readonly bool SystemSettel247 = false;

        internal static readonly double SystemSettel248 = 0.0;

        internal static readonly int SystemSettel249 = 0;

        internal static readonly Key16 SystemSettel251 = Key16.Empty;

        internal static readonly int SystemSettel253 = 0;

        internal static readonly int SystemSettel255 = 0;

        internal static readonly int SystemSettel256 = 0;

        internal static readonly int SystemSettel257 = 0;

        internal static readonly int SystemSettel258 = 0;

        internal static readonly int SystemSettel259 = 0;

        internal static readonly Key16 SystemSettel260 = Key16.Empty;

        internal static readonly Key16 SystemSettel261 = Key16.Empty;

        internal static readonly int SystemSettel263 = 0;

        internal static readonly int SystemSettel265 = 0;

        internal static readonly Key16 SystemSettel266 = Key16.Empty;

        internal static readonly int SystemSettel267 = 0;

        internal static readonly bool SystemSettel269 = false;

        internal static readonly int SystemSettel270 = 0;

        internal static readonly int SystemSettel271 = 0;

        internal static readonly Key16 SystemSettel272 = Key16.Empty;

        internal static readonly int SystemSettel273 = 0;

        internal static readonly int SystemSettel274 = 0;

        internal static readonly bool SystemSettel276 = false;

        internal static readonly int SystemSettel277 = 0;

        internal static readonly int SystemSettel278 = 0;

        internal static readonly Key16 SystemSettel279 = Key16.Empty;

        internal static readonly int SystemSettel281 = 0;

        internal static readonly int SystemSettel282 = 0;

        internal static readonly int SystemSettel283 = 0;

        internal static readonly Key16 SystemSettel284 = Key16.Empty;

        internal static readonly Key16 SystemSettel285 = Key16.Empty;

        internal static readonly int SystemSettel286 = 0;

        internal static readonly int SystemSettel287 = 0;

        internal static readonly int SystemSettel292 = 0;

        internal static readonly Key16 SystemSettel293 = Key16.Empty;

        internal static readonly int SystemSettel294 = 0;

        internal static readonly int SystemSettel295 = 0;

        internal static readonly Key16 SystemSettel296 = Key16.Empty;

        internal static readonly Key16 SystemSettel297 = Key16.Empty;

        internal static readonly int SystemSettel298 = 0;

        internal static readonly Key16 SystemSettel299 = Key16.Empty;

        internal static readonly int SystemSettel300 = 0;

        internal static readonly int SystemSettel301 = 0;

        internal static readonly int SystemSettel302 = 0;

        internal static readonly Key16 SystemSettel303 = Key16.Empty;

        internal static readonly Key16 SystemSettel304 = Key16.Empty;

        internal static readonly Key16 SystemSettel305 = Key16.Empty;

        internal static readonly int SystemSettel306 = 0;

        internal static readonly Key16 SystemSettel307 = Key16.Empty;

        internal static readonly int SystemSettel308 = 0;

        internal static readonly Key16 SystemSettel309 = Key16.Empty;

        internal static readonly Key16 SystemSettel310 = Key16.Empty;

        internal static readonly Key16 SystemSettel311 = Key16.Empty;

        internal static readonly int SystemSettel312 = 0;

        internal static readonly Key16 SystemSettel313 = Key16.Empty;

        internal static readonly Key16 SystemSettel314 = Key16.Empty;

        internal static readonly Key16 SystemSettel315 = Key16.Empty;

        internal static readonly int SystemSettel316 = 0;

        internal static readonly double SystemSettel317 = 0.0;

        internal static readonly bool SystemSettel318 = false;

        internal static readonly int SystemSettel324 = 0;

        internal static readonly int SystemSettel327 = 0;

        internal static readonly string SystemSettel328 = string.Empty;

        internal static readonly int SystemSettel329 = 0;

        internal static readonly double SystemSettel332 = 0.0;

        internal static readonly string SystemSettel335 = string.Empty;

        internal static readonly int SystemSettel337 = 0;

        internal static readonly int SystemSettel343 = 0;

        internal static readonly int SystemSettel349 = 0;

        internal static readonly int SystemSettel350 = 0;

        internal static readonly double SystemSettel354 = 0.0;

        internal static readonly int SystemSettel356 = 0;

        internal static readonly int SystemSettel363 = 0;

        internal static readonly int SystemSettel371 = 0;

        internal static readonly int SystemSettel372 = 0;

        internal static readonly int SystemSettel377 = 0;

        internal static readonly int SystemSettel378 = 0;

        internal static readonly int SystemSettel379 = 0;

        internal static readonly int SystemSettel380 = 0;

        internal static readonly int SystemSettel381 = 0;

        internal static readonly int SystemSettel408 = 0;

        internal static readonly int SystemSettel409 = 0;

        internal static readonly int SystemSettel412 = 0;

        internal static readonly int SystemSettel413 = 0;

        internal static readonly int SystemSettel423 = 0;

        internal static readonly bool SystemSettel440 = false;

        internal static readonly string SystemSettel441 = string.Empty;

        internal static readonly int SystemSettel459 = 0;

        internal static readonly string SystemSettel460 = string.Empty;

        internal static readonly string SystemSettel461 = string.Empty;

        internal static readonly string SystemSettel462 = string.Empty;

        internal static readonly int SystemSettel464 = 0;

        internal static readonly int SystemSettel480 = 0;

        internal static readonly int SystemSettel483 = 0;

        internal static readonly string SystemSettel504 = string.Empty;

        internal static readonly string SystemSettel508 = string.Empty;

        internal static readonly string SystemSettel509 = string.Empty;

        internal static readonly string SystemSettel510 = string.Empty;

        internal static readonly string SystemSettel511 = string.Empty;

        internal static readonly bool SystemSettel512 = false;

        internal static readonly string SystemSettel513 = string.Empty;

        internal static readonly string SystemSettel530 = string.Empty;

        internal static readonly bool SystemSettel585 = false;

        internal static readonly int SystemSettel586 = 0;

        internal static readonly bool SystemSettel594 = false;

        internal static readonly int SystemSettel597 = 0;

        internal static readonly int SystemSettel622 = 0;

        internal static readonly int SystemSettel646 = 0;

        internal static readonly string SystemSettel667 = string.Empty;

        internal static readonly int SystemSettel668 = 0;

        internal static readonly int SystemSettel669 = 0;

        internal static readonly int SystemSettel670 = 0;

        internal static readonly int SystemSettel671 = 0;

        internal static readonly int SystemSettel672 = 0;

        internal static readonly int SystemSettel673 = 0;

        internal static readonly int SystemSettel674 = 0;

        internal static readonly int SystemSettel675 = 0;

        internal static readonly string SystemSettel676 = string.Empty;

        internal static readonly int SystemSettel677 = 0;

        internal static readonly int SystemSettel678 = 0;

        internal static readonly int SystemSettel679 = 0;

        internal static readonly string SystemSettel680 = string.Empty;

        internal static readonly int SystemSettel681 = 0;

        internal static readonly int SystemSettel682 = 0;

        internal static readonly int SystemSettel683 = 0;

        internal static readonly string SystemSettel684 = string.Empty;

        internal static readonly int SystemSettel685 = 0;

        internal static readonly int SystemSettel686 = 0;

        internal static readonly int SystemSettel687 = 0;

        internal static readonly string SystemSettel688 = string.Empty;

        internal static readonly int SystemSettel689 = 0;

        internal static readonly ushort SystemSettel690 = 0;

        internal static readonly string SystemSettel701 = string.Empty;

        internal static readonly int SystemSettel702 = 0;

        internal static readonly int SystemSettel703 = 0;

        internal static readonly int SystemSettel704 = 0;

        internal static readonly int SystemSettel705 = 0;

        internal static readonly string SystemSettel706 = string.Empty;

        internal static readonly int SystemSettel707 = 0;

        internal static readonly int SystemSettel708 = 0;

        internal static readonly int SystemSettel709 = 0;

        internal static readonly string SystemSettel710 = string.Empty;

        internal static readonly int SystemSettel711 = 0;

        internal static readonly int SystemSettel712 = 0;

        internal static readonly int SystemSettel713 = 0;

        internal static readonly int SystemSettel714 = 0;

        internal static readonly int SystemSettel715 = 0;

        internal static readonly int SystemSettel716 = 0;

        internal static readonly string SystemSettel717 = string.Empty;

        internal static readonly int SystemSettel718 = 0;

        internal static readonly int SystemSettel719 = 0;

        internal static readonly int SystemSettel720 = 0;

        internal static readonly string SystemSettel721 = string.Empty;

        internal static readonly int SystemSettel722 = 0;

        internal static readonly int SystemSettel723 = 0;

        internal static readonly int SystemSettel724 = 0;

        internal static readonly string SystemSettel725 = string.Empty;

        internal static readonly int SystemSettel726 = 0;

        internal static readonly int SystemSettel727 = 0;

        internal static readonly int SystemSettel728 = 0;

        internal static readonly string SystemSettel729 = string.Empty;

        internal static readonly bool SystemSettel765 = false;

        internal static readonly int SystemSettel788 = 0;

        internal static readonly string SystemSettel807 = string.Empty;

        internal static readonly int SystemSettel808 = 0;

        internal static readonly int SystemSettel809 = 0;

        internal static readonly int SystemSettel810 = 0;

        internal static readonly int SystemSettel811 = 0;

        internal static readonly int SystemSettel812 = 0;

        internal static readonly int SystemSettel813 = 0;

        internal static readonly int SystemSettel814 = 0;

        internal static readonly int SystemSettel815 = 0;

        internal static readonly int SystemSettel816 = 0;

        internal static readonly string SystemSettel817 = string.Empty;

        internal static readonly int SystemSettel818 = 0;

        internal static readonly int SystemSettel819 = 0;

        internal static readonly int SystemSettel820 = 0;

        internal static readonly string SystemSettel821 = string.Empty;

        internal static readonly int SystemSettel822 = 0;

        internal static readonly int SystemSettel823 = 0;

        internal static readonly int SystemSettel824 = 0;

        internal static readonly string SystemSettel825 = string.Empty;

        internal static readonly int SystemSettel826 = 0;

        internal static readonly int SystemSettel827 = 0;

        internal static readonly int SystemSettel828 = 0;

        internal static readonly string SystemSettel829 = string.Empty;

        internal static readonly string SystemSettel831 = string.Empty;

        internal static readonly string SystemSettel832 = string.Empty;

        internal static readonly string SystemSettel833 = string.Empty;

        internal static readonly string SystemSettel834 = string.Empty;

        internal static readonly string SystemSettel863 = string.Empty;

        internal static readonly int SystemSettel864 = 0;

        internal static readonly int SystemSettel865 = 0;

        internal static readonly int SystemSettel866 = 0;

        internal static readonly int SystemSettel867 = 0;

        internal static readonly int SystemSettel868 = 0;

        internal static readonly int SystemSettel869 = 0;

        internal static readonly int SystemSettel870 = 0;

        internal static readonly int SystemSettel871 = 0;

        internal static readonly int SystemSettel872 = 0;

        internal static readonly int SystemSettel873 = 0;

        internal static readonly string SystemSettel874 = string.Empty;

        internal static readonly int SystemSettel875 = 0;

        internal static readonly int SystemSettel876 = 0;

        internal static readonly int SystemSettel877 = 0;

        internal static readonly string SystemSettel878 = string.Empty;

        internal static readonly int SystemSettel879 = 0;

        internal static readonly int SystemSettel880 = 0;

        internal static readonly int SystemSettel881 = 0;

        internal static readonly string SystemSettel882 = string.Empty;

        internal static readonly int SystemSettel883 = 0;

        internal static readonly int SystemSettel884 = 0;

        internal static readonly int SystemSettel885 = 0;

        internal static readonly string SystemSettel886 = string.Empty;

        internal static readonly int SystemSettel887 = 0;

        internal static readonly ushort SystemSettel888 = 0;

        internal static readonly string SystemSettel889 = string.Empty;

        internal static readonly int SystemSettel890 = 0;

        internal static readonly int SystemSettel891 = 0;

        internal static readonly int SystemSettel892 = 0;

        internal static readonly string SystemSettel893 = string.Empty;

        internal static readonly int SystemSettel894 = 0;

        internal static readonly int SystemSettel895 = 0;

        internal static readonly int SystemSettel896 = 0;

        internal static readonly string SystemSettel897 = string.Empty;

        internal static readonly int SystemSettel898 = 0;

        internal static readonly int SystemSettel899 = 0;

        internal static readonly int SystemSettel900 = 0;

        internal static readonly string SystemSettel901 = string.Empty;

        internal static readonly int SystemSettel902 = 0;

        internal static readonly int SystemSettel903 = 0;

        internal static readonly int SystemSettel904 = 0;

        internal static readonly string SystemSettel905 = string.Empty;

        internal static readonly int SystemSettel918 = 0;

        internal static readonly int SystemSettel1076 = 0;

        internal static readonly int SystemSettel1123 = 0;

        internal static readonly int SystemSettel1131 = 0;

        internal static readonly int SystemSettel1146 = 0;

        internal static readonly int SystemSettel1147 = 0;

        internal static readonly int SystemSettel1151 = 0;
    }
}
