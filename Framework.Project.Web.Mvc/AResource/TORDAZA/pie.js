/* PIE (CSS3 rendering for old IE) is not shipped: window.PIE stays undefined, so the pages skip their PIE.attach/PIE.detach calls. */
