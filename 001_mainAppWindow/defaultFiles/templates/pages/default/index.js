/* the page's own script; the boxes' script is added below it when the page is built */
