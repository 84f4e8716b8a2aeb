<%@ Application Inherits="gridRemoteFeatures.MvcApplication" %>
