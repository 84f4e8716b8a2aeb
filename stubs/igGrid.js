// Stands in for the grid library's jQuery widget igGrid, which can't be had here: it pages, sorts
// and filters remotely only, asking the dataSource for the rows to show at each change.
(function ($) {
    $.fn.igGrid = function (options) {
        const pageSize = options.features.find(f => f.name === "Paging").pageSize, query = {};
        const head = $("<tr>"), filterRow = $("<tr>"), body = $("<tbody>"), pageText = $("<span>");
        let page = 0, pages = 1, asked = 0, sort;
        for (const column of options.columns) {
            $("<th>").text(column.key).appendTo(head).on("click", () => {
                const key = `sort(${column.key})`, dir = query[key] === "asc" ? "desc" : "asc";
                delete query[sort];
                query[sort = key] = dir;
                load(0);
            });
            $("<input>").appendTo($("<th>").appendTo(filterRow)).on("input", e => {
                const key = `filter(${column.key})`;
                if (e.target.value)
                    query[key] = `${column.dataType === "number" ? "equals" : "contains"}(${e.target.value})`;
                else
                    delete query[key];
                load(0);
            });
        }
        this.append($("<thead>").append(head, filterRow), body);
        $("<div>").insertAfter(this).append(
            $("<button>").text("Previous").on("click", () => page > 0 && load(page - 1)),
            pageText,
            $("<button>").text("Next").on("click", () => page < pages - 1 && load(page + 1)));

        function load(p) {
            const request = ++asked;
            $.getJSON(options.dataSource, { page: p, pageSize: pageSize, ...query }, result => {
                if (request !== asked)
                    return; // an answer to an older request
                page = p;
                pages = Math.max(1, Math.ceil(result.TotalRecordsCount / pageSize));
                body.empty();
                for (const record of result.Records)
                    $("<tr>").appendTo(body).append(options.columns.map(c => $("<td>").text(record[c.key])));
                pageText.text(` Page ${p + 1} of ${pages} `);
            });
        }
        load(0);
        return this;
    };
})(jQuery);
